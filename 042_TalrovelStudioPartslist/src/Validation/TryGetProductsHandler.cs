/*
 * Delegate type mapping an ArticleLink to a sequence of IProdukt; the attribute suppresses a
 * StyleCop parameter-naming rule for its signature.
 */
using System.Collections.Generic;
using Talrovel.Material.Articles.Contract.Model;
using Talrovel.Material.TechnicalData;

namespace Talrovel.Studio.Partslist.Validation
{
    using System.Diagnostics.CodeAnalysis;

    [SuppressMessage(category: "StyleCop.CSharp.NamingRules", checkId: "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed. Suppression is OK here.")]
    public delegate IEnumerable<IProdukt> TryGetProductsHandler(ArticleLink articleLink);
}
