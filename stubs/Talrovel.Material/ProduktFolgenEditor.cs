// Stand-in for the maker's article catalogue Talrovel.Material (Datanorm articles and manufacturers): what the
// product-sequence editor (052) calls: the article link, an article's texts, the manufacturer lookup.
namespace Talrovel.Material.Articles.Contract.Model
{
	/// <summary>Manufacturer id and article number of a catalogue article.</summary>
	public partial class ArticleLink
	{
		public ArticleLink(string herstellerId, string artikelNummer)
		{
			HerstellerId = herstellerId;
			ArtikelNummer = artikelNummer;
		}

		public string HerstellerId { get; }

		public string ArtikelNummer { get; }
	}

	public partial class Manufacturer
	{
		public string Name { get; set; }
	}
}

namespace Talrovel.Material.Articles.Contract
{
	using Talrovel.Material.Articles.Contract.Model;

	public partial interface IArticle
	{
		ArticleLink ArticleLink { get; }

		string ShortText1 { get; }

		string ShortText2 { get; }

		string LongText { get; }
	}
}

namespace Talrovel.Material.Articles.Contract.Repositories
{
	using Talrovel.Material.Articles.Contract.Model;

	public partial interface IManufacturerRepository
	{
		/// <summary>The manufacturer of the id, or null.</summary>
		Manufacturer TryGetManufacturer(string herstellerId);
	}
}

namespace Talrovel.Material.Articles.Extensions
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Material.Articles.Hydraulic.Trinkwasser { internal static class ProduktFolgenEditorNamespaceAnchor { } }
