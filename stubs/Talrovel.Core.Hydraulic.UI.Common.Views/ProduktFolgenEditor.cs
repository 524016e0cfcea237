// Stand-in for the hydraulic kernel's shared UI library (Talrovel.Core.Hydraulic.UI.Common): the search facets per
// VDI 3805 sheet number that the product-sequence editor (052) puts into its faceted search (none defined here).
using System.Collections.Generic;
using Talrovel.Utils.FacetedSearch.UI;

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.Facetten
{
	public static partial class FacetsDefinitions
	{
		public static Dictionary<int, IEnumerable<Facet>> Facets { get; } = new Dictionary<int, IEnumerable<Facet>>();
	}
}
