// Stand-in for the maker's material catalogue Talrovel.Core.Material: the article repository of a document that the
// persistence part (037) resolves when it registers the manufacturer's data ("leere Materialien"): it holds no
// articles.
using Talrovel.Material.Articles.Contract;
using Talrovel.Material.Articles.Contract.Model;

namespace Talrovel.Core.Material.Contracts
{
	public partial class MaterialRepository : IMaterialRepository
	{
		public IArticle TryGetArticle(ArticleLink articleLink) => null;
	}
}
