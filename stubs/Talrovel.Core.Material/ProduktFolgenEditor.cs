// Stand-in for the maker's material catalogue Talrovel.Core.Material: what the product-sequence editor (052) calls:
// the article repository, the link conversion, the article links every check ignores, the article viewer.
using System.Collections.Generic;
using System.Windows.Controls;
using Talrovel.Common.Domaintypes;
using Talrovel.Material.Articles.Contract;
using Talrovel.Material.Articles.Contract.Model;

namespace Talrovel.Core.Material.Contracts
{
	public partial interface IMaterialRepository
	{
		/// <summary>The article of the link, or null.</summary>
		IArticle TryGetArticle(ArticleLink articleLink);
	}
}

namespace Talrovel.Core.Material.Extensions
{
	public static partial class DatanormLinkExtensions
	{
		public static ArticleLink ToArticleLink(this DatanormLink datanormLink) => new ArticleLink(datanormLink.HerstellerId, datanormLink.ArtikelId);
	}
}

namespace Talrovel.Core.Material
{
	public static partial class SpecialArticleLinks
	{
		public static readonly HashSet<ArticleLink> ArticleLinksToIgnore = new HashSet<ArticleLink>();
	}
}

namespace Talrovel.Core.Material.Views.Controls
{
	/// <summary>Shows the texts and picture of one article.</summary>
	public partial class ArticleViewerControl : UserControl
	{
	}
}

namespace Talrovel.Core.Material.Articles.PropertyValues { internal static class ProduktFolgenEditorNamespaceAnchor { } }
