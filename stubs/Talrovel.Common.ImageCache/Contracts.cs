// Stand-in for the maker's Talrovel.Common.ImageCache contracts (outside code): an article's picture, looked up
// by manufacturer and article number.
namespace Talrovel.Common.ImageCache.Contracts
{
	public partial interface IReadableImageRepository
	{
		BinaryImage Get(ArticleLink articleLink);
	}

	public partial class ArticleLink
	{
		public ArticleLink(string herstellerId, string artikelNr)
		{
			HerstellerId = herstellerId;
			ArtikelNr = artikelNr;
		}

		public string HerstellerId { get; }

		public string ArtikelNr { get; }
	}

	public partial class BinaryImage
	{
		public byte[] Bytes { get; set; }
	}
}
