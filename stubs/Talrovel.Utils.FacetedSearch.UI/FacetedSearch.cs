// Stand-in for the maker's faceted-search control library Talrovel.Utils.FacetedSearch.UI: the search viewer, its
// search (facets, filtered items, change event) and the facet base.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Talrovel.Utils.FacetedSearch.UI
{
	public partial class FacetedSearchViewer : Control
	{
		public FacetedSearch FacetedSearch { get; } = new FacetedSearch();

		public ObservableCollection<Facet> Facets => FacetedSearch.Facets;
	}

	public partial class FacetedSearch
	{
		public ObservableCollection<Facet> Facets { get; } = new ObservableCollection<Facet>();

		public IEnumerable FilteredItems { get; set; }

		public event EventHandler FilterChanged;

		public void AddFacetRange(IEnumerable<Facet> facets)
		{
			foreach (var facet in facets)
			{
				Facets.Add(facet);
			}
		}
	}

	public abstract partial class Facet
	{
	}
}
