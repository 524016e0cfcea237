// Stand-in for the maker's article catalogue Talrovel.Material, as the console calculation tools (022) make one: a
// catalogue article known only by its link (no texts).
namespace Talrovel.Material.Articles.Model
{
	using Talrovel.Material.Articles.Contract;
	using Talrovel.Material.Articles.Contract.Model;

	public partial class Article : IArticle
	{
		public Article(ArticleLink articleLink)
		{
			ArticleLink = articleLink;
		}

		public ArticleLink ArticleLink { get; }

		public string ShortText1 => null;

		public string ShortText2 => null;

		public string LongText => null;
	}
}
