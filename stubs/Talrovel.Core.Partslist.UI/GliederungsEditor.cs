// Stand-in for the maker's Talrovel.Core.Partslist.UI (outside code): the view models of the Gliederung editor
// (042's EditGliederung dialog) over a Gliederung database, and the Datanorm catalogue tree it drags articles from.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.HerstellerLibrary.Model;
using Talrovel.Core.Partslist.Services.Gruppierung.Model;
using Talrovel.Core.Products;

namespace Talrovel.Core.Partslist.UI.ViewModels
{
	public partial class ProductGroupViewModel : ViewModelWithModel
	{
		public ProductGroup ProductGroup => (ProductGroup)Model;

		public ObservableCollection<ViewModelWithModel> Children { get; } = new ObservableCollection<ViewModelWithModel>();
	}

	public partial class ProductGroupItemViewModel : ViewModelWithModel
	{
		public ProductGroupItem ProductGroupItem => (ProductGroupItem)Model;

		public HerstellerInfo HerstellerInfo { get; set; }
	}

	public partial class HerstellerViewModel : ViewModelWithModel
	{
		public Hersteller Hersteller => (Hersteller)Model;
	}

	/// <summary>Edits the article mappings of a Gliederung; every change is saved to its database at once.</summary>
	public partial class GliederungsEditorViewModel : ViewModelBase
	{
		private readonly IUnfilteredProductData _productData;

		public GliederungsEditorViewModel(IDatanormRepository dataNormRepository, IUnfilteredProductData productData)
		{
			DataNormRepository = dataNormRepository;
			_productData = productData;
		}

		public IDatanormRepository DataNormRepository { get; }

		public GliederungsRepository GliederungsRepository { get; set; }

		public string SelectedGewerk { get; set; }

		public ObservableCollection<ProductGroupItemViewModel> ProductMappings { get; } = new ObservableCollection<ProductGroupItemViewModel>();

		public Dictionary<Tuple<string, string>, ProductGroupItemViewModel> ProductMappingsDictionary { get; } = new Dictionary<Tuple<string, string>, ProductGroupItemViewModel>();

		public List<ProductGroupItemViewModel> SelectedProductMappings { get; set; } = new List<ProductGroupItemViewModel>();

		public ProductGroupItemViewModel CreateProductGroupItemViewModel(ProductGroupItem productGroupItem, ProductGroupViewModel productGroupViewModel) =>
			new ProductGroupItemViewModel { Model = productGroupItem, HerstellerInfo = _productData?.HerstellerRepository.TryGetHersteller(productGroupItem.HerstellerId) };

		public void AddProductGroupItems(IEnumerable<ProductGroupItem> productGroupItems)
		{
			foreach (var item in productGroupItems)
			{
				GliederungsRepository?.ProductGroupItems.Add(item);
			}
		}

		public void AddProductMappings(IEnumerable<ProductGroupItemViewModel> productMappings)
		{
			foreach (var mapping in productMappings)
			{
				ProductMappings.Add(mapping);
				ProductMappingsDictionary[Tuple.Create(mapping.ProductGroupItem.HerstellerId, mapping.ProductGroupItem.ArtikelId)] = mapping;
			}
		}

		public void DeleteProductGroupItems(IEnumerable<ProductGroupItemViewModel> productMappings)
		{
			foreach (var mapping in productMappings.ToArray())
			{
				ProductMappings.Remove(mapping);
				ProductMappingsDictionary.Remove(Tuple.Create(mapping.ProductGroupItem.HerstellerId, mapping.ProductGroupItem.ArtikelId));
				GliederungsRepository?.ProductGroupItems.Remove(mapping.ProductGroupItem);
			}
		}

		public void SaveChanges() => GliederungsRepository?.SaveChanges();

		public void DisposeGliederungsRepository() => GliederungsRepository?.Dispose();
	}
}

namespace Talrovel.Core.Partslist.UI.Views.Controls
{
	/// <summary>The Datanorm catalogue as a tree (manufacturers, groups, articles).</summary>
	public partial class DatanormTreeControl : Control
	{
		public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

		public event SelectionChangedEventHandler SelectionChanged;
	}
}
