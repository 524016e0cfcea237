/*
 * Lets the user build a grouping tree of product groups and map Datanorm articles into it.
 * Articles, Warengruppen or manufacturers can be dragged from the Datanorm tree, and mapped rows
 * can be dragged from the mapping grid. Drops are only handled over the grouping tree: the drop
 * handler re-parents or creates model objects. The completed handlers then renumber SortIds, save
 * through the view model and rebind the mapping grid. A selection in any of the three controls is
 * mirrored into the other two by SelectArtikels, and three flags record which control started the
 * change so the programmatic selections it makes do not start another round.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.ViewModels;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Partslist.Services.Gruppierung.Model;
using Talrovel.Core.Partslist.UI.ViewModels;
using Talrovel.Core.Products;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.UI.WPF;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.DragDrop;
using Telerik.Windows.DragDrop.Behaviors;
using Telerik.Windows.Controls.TreeView;
using DragEventArgs = Telerik.Windows.DragDrop.DragEventArgs;


namespace Talrovel.Studio.Partslist.Views
{
	/// <summary>
	/// Interaktionslogik für GliederungsEditorDialog.xaml
	/// </summary>
	internal partial class GliederungsEditorDialog : TalrovelDialog, IDisposable
	{
		#region fields

		private readonly IGlobalEventAggregator _globalEventAggregator;
		private DatanormLink _selectedArtikel;
		/// <summary>
		/// These three flags mark the control whose selection handler is currently running; while
		/// any is set, IsSelectionChangedEventActive makes the other selection handlers return
		/// early.
		/// </summary>
		private bool _isSelectionChangedEventPublishedByMapping;
		private bool _isSelectionChangedEventPublishedByDataNormTreeView;
		private bool _isSelectionChangedEventPublishedByGliederungsTreeView;
		/// <summary>
		/// Set after the user confirms a delete in MappingGridView_OnDeleting and cleared in
		/// MappingGridView_OnDeleted, so grid selection changes raised while rows are being removed
		/// are ignored.
		/// </summary>
		private bool _isMappingDeleting;


		#endregion

		#region internal properties

		#region ViewModel

		/// <summary>
		/// Backed by DataContext; the getter casts, so it yields null when DataContext is null and
		/// throws when DataContext holds another type.
		/// </summary>
		public GliederungsEditorViewModel ViewModel
		{
			get { return (GliederungsEditorViewModel)DataContext; }
			set { DataContext = value; }
		}

		#endregion

		#region DatanormRepository

		public IDatanormRepository DatanormRepository { get; }

		#endregion

		#region ProductData

		public IUnfilteredProductData ProductData { get; }

		#endregion

		#endregion

		#region constructor

		/// <summary>
		/// InitializeComponent has to run first, because the drag-drop subscriptions attach to the
		/// named controls it creates.
		/// </summary>
		public GliederungsEditorDialog()
		{
			InitializeComponent();

			SubscribeToDragDropEvents();
		}

		#endregion

		#region event handlers

		#region drag and drop events

		/// <summary>
		/// Raised on the Datanorm tree as drag source once a drop ends. For a copy, the drop
		/// handler has already swapped the dragged items for new ProductGroupItemViewModels via
		/// SetDraggedItems, so OfType picks those up and they are registered with the view model
		/// before saving.
		/// </summary>
		private void OnDragDropCompletedDatanormTree(object sender, DragDropCompletedEventArgs e)	
		{
			if (e.Effects == DragDropEffects.None)
			{
				return;
			}

			SetDragDropData(e.Data, out TreeViewDragDropOptions treeViewDragDropOptions, out ProductGroupViewModel targetProductGroupViewModel);

			// Renumbers the target group's children so the inserted items get positions in display
			// order.
			SetSortIds(targetProductGroupViewModel);

			if (e.Effects == DragDropEffects.Copy && targetProductGroupViewModel != null)
			{
				var productMappings =
					treeViewDragDropOptions
						.DraggedItems
						.OfType<ProductGroupItemViewModel>()
						.ToArray();

				ViewModel.AddProductGroupItems(productMappings.Select(p => p.ProductGroupItem));
				ViewModel.AddProductMappings(productMappings);
			}

			ViewModel.SaveChanges();

			// The grid is rebound only after saving, so it shows the mapping list as it stands
			// after the drop.
			UpdateMappings();
		}

		/// <summary>
		/// A move inside the grouping tree has already re-parented the models in
		/// OnGliederungsTreeDropped, so only renumbering, saving and refreshing are left.
		/// </summary>
		private void OnDragDropCompletedGliederungsTree(object sender, DragDropCompletedEventArgs e)
		{
			if (e.Effects == DragDropEffects.None)
			{
				return;
			}

			SetDragDropData(e.Data, out TreeViewDragDropOptions treeViewDragDropOptions,
				out ProductGroupViewModel targetProductGroupViewModel);

			SetSortIds(targetProductGroupViewModel);

			ViewModel.SaveChanges();

			UpdateMappings();
		}

		/// <summary>
		/// Grid drags carry a DropDetails payload instead of tree drag options.
		/// CurrentDraggedOverItem is the tree item last recorded during drag over.
		/// </summary>
		private void OnDragDropCompletedMappingGridView(object sender, DragDropCompletedEventArgs e)
		{
			if (e.Effects == DragDropEffects.None)
			{
				return;
			}

			var dropDetails = DragDropPayloadManager.GetDataFromObject(e.Data, "DropDetails") as DropDetails;

			if (dropDetails == null)
			{
				return;
			}

			// If the recorded item is not a group this is null; when SetSortIds then finds no
			// container, it numbers the tree's top-level items.
			var targetProductGroupViewModel = dropDetails.CurrentDraggedOverItem as ProductGroupViewModel;

			SetSortIds(targetProductGroupViewModel);

			ViewModel.SaveChanges();

			UpdateMappings();
		}

		/// <summary>
		/// Runs the same effect check as drag over, so the drop handler sees the final effect for
		/// the exact drop point.
		/// </summary>
		private void OnPreviewDropGliederungsTree(object sender, DragEventArgs e)
		{
			OnSetDragEffectsGliederungsTreeView(e);
		}

		/// <summary>
		/// The Datanorm tree only acts as a drag source and never accepts drops.
		/// </summary>
		private void OnDragOverDatanormTree(object sender, DragEventArgs e)
		{
			e.Effects = DragDropEffects.None;
		}

		private void OnDragOverGliederungsTreeView(object sender, DragEventArgs e)
		{
			OnSetDragEffectsGliederungsTreeView(e);
		}

		/// <summary>
		/// Two payload kinds are handled here. Grid drags carry DropDetails, and the group under
		/// the pointer is recorded on them. Tree drags carry TreeViewDragDropOptions, and the
		/// effect depends on the source tree.
		/// </summary>
		private void OnSetDragEffectsGliederungsTreeView(DragEventArgs e)
		{
			var dropDetails = DragDropPayloadManager.GetDataFromObject(e.Data, "DropDetails") as DropDetails;
			if (dropDetails != null)
			{
				var dragOverFrameworkElement = e.OriginalSource as FrameworkElement;
				
				var radTreeViewItem = dragOverFrameworkElement.ParentOfType<RadTreeViewItem>();
				if (radTreeViewItem != null)
				{
					// When the pointer is over no tree item, the item recorded on an earlier drag
					// over stays in place.
					dropDetails.CurrentDraggedOverItem = radTreeViewItem.Item;
				}

				// Mapped rows may only land on a group, so hovering over an article row or empty
				// space refuses the drop.
				if (!(dropDetails.CurrentDraggedOverItem is ProductGroupViewModel))
				{
					e.Effects = DragDropEffects.None;
				}

				return;
			}

			SetDragDropData(e.Data, out TreeViewDragDropOptions treeViewDragDropOptions, out ProductGroupViewModel targetProductGroupViewModel);
			var dragSource = treeViewDragDropOptions.DragSourceItem.RootItem.ParentTreeView;
			// A drag that starts in this tree is a move. A drag from the Datanorm tree is a copy,
			// and it is refused when no target group can be resolved, for example when dropping at
			// top level.
			e.Effects = ReferenceEquals(dragSource, GliederungsTreeView) ? DragDropEffects.Move : (targetProductGroupViewModel == null) ? DragDropEffects.None : DragDropEffects.Copy;
		}

		/// <summary>
		/// Packs the grid's selected rows as a List&lt;ProductGroupItemViewModel&gt; under the
		/// "DropDetails" key. That key is how the grouping-tree handlers recognise grid drags, and
		/// OnMappingToGliederungsTreeDropped casts back to that list type.
		/// </summary>
		private void OnMappingGridDragInitialize(object sender, DragInitializeEventArgs e)
		{
			var productMappings = ((ObservableCollection<object>)MappingGridView.SelectedItems).ToList().Cast<ProductGroupItemViewModel>().ToList();
			var dragDropData = DragDropPayloadManager.GeneratePayload(null);
			var dropDetails = new DropDetails { CurrentDraggedItem = productMappings };
			dragDropData.SetData("DropDetails", dropDetails);
			e.AllowedEffects = DragDropEffects.All;
			e.Data = dragDropData;
		}

		private void OnGliederungsTreeDropped(object sender, DragEventArgs e)
		{
			if (e.Effects == DragDropEffects.None)
			{
				return;
			}

			// Grid drags are handled and then return without setting Handled, unlike tree drags.
			var dropDetails = DragDropPayloadManager.GetDataFromObject(e.Data, "DropDetails") as DropDetails;
			if (dropDetails != null)
			{
				OnMappingToGliederungsTreeDropped(dropDetails);
				return;
			}

			SetDragDropData(e.Data, out TreeViewDragDropOptions treeViewDragDropOptions,
				out ProductGroupViewModel targetProductGroupViewModel);

			// A move is only allowed for drags from this tree, and a copy only with a resolved
			// target group; see OnSetDragEffectsGliederungsTreeView.
			if (e.Effects == DragDropEffects.Move)
			{
				OnGliederungsToGliederungsTreeDropped(treeViewDragDropOptions, targetProductGroupViewModel);
			}
			else if (targetProductGroupViewModel != null)
			{
				OnDatanormTreeToGliederungsTreeDropped(treeViewDragDropOptions, targetProductGroupViewModel);
			}

			e.Handled = true;
		}

		/// <summary>
		/// Reads the tree drag options and resolves the group that will contain the dropped items.
		/// For Before or After, the items become siblings of the drop target, so the target's
		/// parent is used. Example: dropping after group B, which sits under group A, gives A. For
		/// a top-level item the parent is null, and so is the target.
		/// </summary>
		private void SetDragDropData(object data, out TreeViewDragDropOptions treeViewDragDropOptions,
			out ProductGroupViewModel targetProductGroupViewModel)
		{
			treeViewDragDropOptions =
				(TreeViewDragDropOptions)DragDropPayloadManager.GetDataFromObject(data, TreeViewDragDropOptions.Key);

			var dropTargetRadTreeViewItem = treeViewDragDropOptions.DropTargetItem;
			if (treeViewDragDropOptions.DropPosition == DropPosition.Before ||
			    treeViewDragDropOptions.DropPosition == DropPosition.After)
			{
				dropTargetRadTreeViewItem = dropTargetRadTreeViewItem.ParentItem;
			}

			targetProductGroupViewModel = GetTargetProductGroupViewModel(dropTargetRadTreeViewItem);
		}

		/// <summary>
		/// Every dragged Datanorm object is expanded into articles. An Artikel stands for itself, a
		/// Warengruppe brings in all articles of its subtree, and a manufacturer brings in all its
		/// main Warengruppen. Each article not yet mapped becomes a new view model. The list of
		/// those view models replaces the dragged items, so the tree inserts view models rather
		/// than the raw Datanorm objects.
		/// </summary>
		private void OnDatanormTreeToGliederungsTreeDropped(TreeViewDragDropOptions treeViewDragDropOptions,
			ProductGroupViewModel targetProductGroupViewModel)
		{
			var newDraggedItems = new List<object>();

			var productGroupItems = new List<ProductGroupItem>();
			foreach (var draggedItem in treeViewDragDropOptions.DraggedItems)
			{
				if (draggedItem is Artikel)
				{
					var artikel = draggedItem as Artikel;
					var productGroupItem = HandleArtikel(artikel, targetProductGroupViewModel, newDraggedItems);
					if (productGroupItem != null)
					{
						productGroupItems.Add(productGroupItem);
					}
				}

				if (draggedItem is Warengruppe)
				{
					var warengruppe = draggedItem as Warengruppe;
					AddWarengruppe(warengruppe, productGroupItems, targetProductGroupViewModel, newDraggedItems);
				}

				if (draggedItem is HerstellerViewModel)
				{
					foreach (var warengruppe in (draggedItem as HerstellerViewModel).Hersteller.HauptWarengruppen)
					{
						AddWarengruppe(warengruppe, productGroupItems, targetProductGroupViewModel, newDraggedItems);
					}
				}
			}

			treeViewDragDropOptions.SetDraggedItems(newDraggedItems);
		}

		/// <summary>
		/// Re-parents the dragged models to the target group. A null target turns a group into a
		/// top-level group and leaves an item without a group.
		/// </summary>
		private void OnGliederungsToGliederungsTreeDropped(TreeViewDragDropOptions treeViewDragDropOptions,
			ProductGroupViewModel targetProductGroupViewModel)
		{
			foreach (var draggedItem in treeViewDragDropOptions.DraggedItems)
			{
				if (draggedItem is ProductGroupViewModel)
				{
					(draggedItem as ProductGroupViewModel).ProductGroup.ParentGroup = targetProductGroupViewModel?.ProductGroup;
				}

				if (draggedItem is ProductGroupItemViewModel)
				{
					(draggedItem as ProductGroupItemViewModel).ProductGroupItem.ProductGroup =
						targetProductGroupViewModel?.ProductGroup;
				}
			}
		}

		/// <summary>
		/// When the drop lands on a mapped article row, the group that contains that row is used as
		/// the target.
		/// </summary>
		private ProductGroupViewModel GetTargetProductGroupViewModel(RadTreeViewItem radTreeViewItem)
		{
			if (radTreeViewItem == null)
			{
				return null;
			}

			if (radTreeViewItem.Item is ProductGroupItemViewModel)
			{
				var parent = GliederungsTreeView.ContainerFromItemRecursive(radTreeViewItem.Item).ParentItem;
				return parent.Item as ProductGroupViewModel;
			}

			return radTreeViewItem.Item as ProductGroupViewModel;
		}

		/// <summary>
		/// The cast relies on drag over having refused every target that is not a
		/// ProductGroupViewModel. Each row is moved in the model first, then in the tree view: it
		/// is removed from its old parent's Children and appended to the target's.
		/// </summary>
		private void OnMappingToGliederungsTreeDropped(DropDetails dropDetails)
		{
			var targetProductGroupViewModel = (ProductGroupViewModel)dropDetails.CurrentDraggedOverItem;

			foreach (var productMapping in (List<ProductGroupItemViewModel>)dropDetails.CurrentDraggedItem)
			{
				productMapping.ProductGroupItem.ProductGroup = targetProductGroupViewModel.ProductGroup;
				DeleteFromGliederungsTree(productMapping);
				AddToGliederungsTree(targetProductGroupViewModel, productMapping);
			}
		}

		private void AddToGliederungsTree(ProductGroupViewModel targetProductGroupViewModel, ProductGroupItemViewModel productGroupItemViewModel)
		{
			var productGroupViewModel = (ProductGroupViewModel)GliederungsTreeView.ContainerFromItemRecursive(targetProductGroupViewModel).Item;
			productGroupViewModel.Children.Add(productGroupItemViewModel);
		}

		/// <summary>
		/// Does nothing when the tree has no container for the item, for example when it was never
		/// shown in the tree.
		/// </summary>
		private void DeleteFromGliederungsTree(ProductGroupItemViewModel productGroupItemViewModel)
		{
			var radTreeViewItem = GliederungsTreeView.ContainerFromItemRecursive(productGroupItemViewModel);

			if (radTreeViewItem == null)
			{
				return;
			}

			// The parent container's item is taken to be a group, since mapped rows only sit under
			// groups.
			var parentRadTreeViewItem = (ProductGroupViewModel)(radTreeViewItem.ParentItem).Item;

			parentRadTreeViewItem.Children.Remove((ViewModelWithModel) productGroupItemViewModel);
		}

		/// <summary>
		/// Collects the articles of the Warengruppe and all its nested groups, and keeps the items
		/// that HandleArtikel created, skipping nulls for articles already mapped.
		/// </summary>
		private void AddWarengruppe(Warengruppe warengruppe, List<ProductGroupItem> productGroupItems, ProductGroupViewModel targetProductGroupViewModel, List<object> draggedItems)
		{
			var artikels = new List<Artikel>();
			AddArtikels(warengruppe, artikels);
			productGroupItems.AddRange(artikels.Select(artikel => HandleArtikel(artikel, targetProductGroupViewModel, draggedItems)).Where(productGroupItem => productGroupItem != null));
		}

		/// <summary>
		/// Depth first: the group's own articles come before those of each subgroup, in order.
		/// </summary>
		private void AddArtikels(Warengruppe warengruppe, List<Artikel> artikels)
		{
			artikels.AddRange(warengruppe.Artikel);
			foreach (var childWarengruppe in warengruppe.Warengruppen)
			{
				AddArtikels(childWarengruppe, artikels);
			}
		}

		/// <summary>
		/// Returns null when a mapping with the same manufacturer, article number and currently
		/// selected Gewerk already exists, so dropping the same article twice in one Gewerk adds
		/// nothing. The same article may still be mapped once per Gewerk.
		/// </summary>
		private ProductGroupItem HandleArtikel(Artikel artikel, ProductGroupViewModel targetProductGroupViewModel, List<object> draggedItems)
		{
			if (ViewModel.ProductMappings.Any(p =>
				p.HerstellerInfo.HerstellerId == artikel.HerstellerId &&
				p.ProductGroupItem.ArtikelId == artikel.ArtikelNr &&
				ViewModel.SelectedGewerk == p.ProductGroupItem.Gewerk))
			{
				return null;
			}

			var productGroupItem = new ProductGroupItem()
			{
				ProductGroup = targetProductGroupViewModel.ProductGroup,
				ArtikelId = artikel.ArtikelNr,
				Gewerk = ViewModel.SelectedGewerk,
				HerstellerId = artikel.HerstellerId,
				IstMengeKumuliert = true
			};

			// The new view model goes into the caller's list, which later becomes the tree's
			// dragged items.
			var productGroupItemViewModel = ViewModel.CreateProductGroupItemViewModel(productGroupItem, targetProductGroupViewModel);
			draggedItems.Add(productGroupItemViewModel);
			return productGroupItem;
		}

		/// <summary>
		/// Numbers the direct children of the given group from 1 in their current display order,
		/// with groups and article rows sharing one counter. Example: children [group, item, group]
		/// get 1, 2 and 3. Any child that is neither type makes the cast throw.
		/// </summary>
		private void SetSortIds(ProductGroupViewModel toSortProductGroupViewModel)
		{
			var container = GliederungsTreeView.ContainerFromItemRecursive(toSortProductGroupViewModel);
			var items = container == null ? GliederungsTreeView.Items : container.Items;

			var i = 1;
			foreach (var item in items)
			{
				var productGroupViewModel = item as ProductGroupViewModel;
				if (productGroupViewModel != null)
				{
					productGroupViewModel.ProductGroup.SortId = i++;
				}
				else
				{
					((ProductGroupItemViewModel)item).ProductGroupItem.SortId = i++;
				}
			}
		}

		#endregion

		/// <summary>
		/// Chains to the parameterless constructor, so the controls and drag-drop handlers exist
		/// before the view model is assigned.
		/// </summary>
		public GliederungsEditorDialog(GliederungsEditorViewModel viewModel, IGlobalEventAggregator globalEventAggregator, IDatanormRepository datanormRepository, IUnfilteredProductData productData)
			: this()
		{
			_globalEventAggregator = globalEventAggregator;
			ViewModel = viewModel;
			DatanormRepository = datanormRepository;
			ProductData = productData;
		}
		#endregion

		#region partial methods

		/// <summary>
		/// Every finished cell edit is saved at once.
		/// </summary>
		private void GridViewDataControl_OnCellEditEnded(object sender, GridViewCellEditEndedEventArgs e)
		{
			ViewModel.SaveChanges();
		}

		/// <summary>
		/// The view model's selected rows are updated even during a sync started elsewhere. The
		/// mirroring below runs only when this grid started the change.
		/// </summary>
		private void MappingControlOnSelectionChanged(object sender, SelectionChangeEventArgs e)
		{
			if (_isMappingDeleting)
			{
				return;
			}

			ViewModel.SelectedProductMappings = ((ObservableCollection<object>)MappingGridView.SelectedItems).OfType<ProductGroupItemViewModel>().ToList();

			if (IsSelectionChangedEventActive)
			{
				return;
			}

			_isSelectionChangedEventPublishedByMapping = true;

			try
			{
				// TryGetArtikel may yield null for rows without a matching Datanorm article;
				// SelectArtikels filters those out.
				var selectedArtikels = ((ObservableCollection<object>) MappingGridView.SelectedItems)
					.OfType<ProductGroupItemViewModel>()
					.Select(productGroupItemViewModel => ViewModel.DataNormRepository.TryGetArtikel(
						new DatanormLink(productGroupItemViewModel.ProductGroupItem.HerstellerId,
						productGroupItemViewModel.ProductGroupItem.ArtikelId)));

				SelectArtikels(selectedArtikels);
			}
			finally
			{
				_isSelectionChangedEventPublishedByMapping = false;
			}
		}

		/// <summary>
		/// True while any of the three selection handlers is in progress; every selection handler
		/// checks it to stop the cascade caused by SelectArtikels.
		/// </summary>
		public bool IsSelectionChangedEventActive
		{
			get
			{
				return _isSelectionChangedEventPublishedByDataNormTreeView ||
					_isSelectionChangedEventPublishedByGliederungsTreeView ||
					_isSelectionChangedEventPublishedByMapping;
			}
		}

		/// <summary>
		/// PropertyChanged is raised only when the assigned value differs from the stored one by
		/// the != comparison.
		/// </summary>
		public DatanormLink SelectedArtikel
		{
			get { return _selectedArtikel; }
			set
			{
				if (_selectedArtikel != value)
				{
					_selectedArtikel = value;
					OnPropertyChanged("SelectedArtikel");
				}
			}
		}

		private void MappingGridView_OnDeleted(object sender, GridViewDeletedEventArgs e)
		{
			ViewModel.DeleteProductGroupItems(e.Items.OfType<ProductGroupItemViewModel>());
			// The flag is cleared before the handler is called again with null arguments, so the
			// view model's selection is refreshed for the remaining rows.
			_isMappingDeleting = false;
			MappingControlOnSelectionChanged(sender, null);
		}

		private void UpdateMappings()
		{
			// Setting the source to null first forces the grid to rebind even though
			// ProductMappings is the same collection instance.
			MappingGridView.ItemsSource = null;
			MappingGridView.ItemsSource = ViewModel.ProductMappings;
		}

		public void Dispose()
		{
			ViewModel.DisposeGliederungsRepository();
			UnsubscribeFromDragDropEvents();
		}

		private void DataNormTreeView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsSelectionChangedEventActive)
			{
				return;
			}

			_isSelectionChangedEventPublishedByDataNormTreeView = true;

			try
			{
				var selectedArtikels = ((ObservableCollection<object>) DataNormTreeView.SelectedItems).OfType<Artikel>();

				SelectArtikels(selectedArtikels);
			}
			finally
			{
				_isSelectionChangedEventPublishedByDataNormTreeView = false;
			}
		}

		/// <summary>
		/// Looks up the mapping of each non-null article by the (HerstellerId, ArtikelNr) key and
		/// selects the mapped rows in every control except the one that started the change. When
		/// the grid started it, only the view model's list is replaced with the mapped subset.
		/// Articles without a mapping are left out.
		/// </summary>
		private void SelectArtikels(IEnumerable<Artikel> selectedArtikels)
		{
			var mappedProductGroupItemViewModels = new List<ProductGroupItemViewModel>();

			var artikels = selectedArtikels.Where(a => a != null).ToArray();
			foreach (var artikel in artikels)
			{
				var mappingGroupItemsKey = new Tuple<string, string>(artikel.HerstellerId, artikel.ArtikelNr);
				ProductGroupItemViewModel productGroupItemViewModel;
				ViewModel.ProductMappingsDictionary.TryGetValue(mappingGroupItemsKey, out productGroupItemViewModel);
				if (productGroupItemViewModel != null)
				{
					mappedProductGroupItemViewModels.Add(productGroupItemViewModel);
				}
			}

			if (!_isSelectionChangedEventPublishedByMapping)
			{
				// Clearing the single selection first drops rows that are selected but not among
				// the mapped ones.
				MappingGridView.SelectedItem = null;
				MappingGridView.Select(mappedProductGroupItemViewModels);
			}
			else
			{
				ViewModel.SelectedProductMappings = mappedProductGroupItemViewModels;
			}

			if (!_isSelectionChangedEventPublishedByDataNormTreeView)
			{
				DataNormTreeView.SelectedItems.Clear();
				foreach (var mappedProductGroupItemViewModel in mappedProductGroupItemViewModels)
				{
					DataNormTreeView.SelectedItems.Add(ViewModel.DataNormRepository.TryGetArtikel(new DatanormLink(mappedProductGroupItemViewModel.ProductGroupItem.HerstellerId,
						mappedProductGroupItemViewModel.ProductGroupItem.ArtikelId)));
				}
			}

			if (!_isSelectionChangedEventPublishedByGliederungsTreeView)
			{
				GliederungsTreeView.SelectedItems.Clear();
				foreach (var mappedProductGroupItemViewModel in mappedProductGroupItemViewModels)
				{
					GliederungsTreeView.SelectedItems.Add(mappedProductGroupItemViewModel);
				}
			}

			var ersterArtikel = artikels.FirstOrDefault();
			// SelectedArtikel follows the first non-null article of the selection, or becomes null
			// when there is none.
			SelectedArtikel = ersterArtikel == null ? null : new DatanormLink(ersterArtikel.HerstellerId, ersterArtikel.ArtikelNr);
		}

		/// <summary>
		/// The true arguments register the handlers for already handled events too, so they run
		/// even when the Telerik controls have marked their own drag-drop events as handled.
		/// </summary>
		private void SubscribeToDragDropEvents()
		{
			DragDropManager.AddDragInitializeHandler(MappingGridView, OnMappingGridDragInitialize);
			DragDropManager.AddDropHandler(GliederungsTreeView, OnGliederungsTreeDropped, true);
			DragDropManager.AddDragOverHandler(DataNormTreeView, OnDragOverDatanormTree, true);
			DragDropManager.AddDragOverHandler(GliederungsTreeView, OnDragOverGliederungsTreeView, true);
			DragDropManager.AddPreviewDropHandler(GliederungsTreeView, OnPreviewDropGliederungsTree, true);
			DragDropManager.AddDragDropCompletedHandler(DataNormTreeView, OnDragDropCompletedDatanormTree, true);
			DragDropManager.AddDragDropCompletedHandler(GliederungsTreeView, OnDragDropCompletedGliederungsTree, true);
			DragDropManager.AddDragDropCompletedHandler(MappingGridView, OnDragDropCompletedMappingGridView);
		}

		/// <summary>
		/// Removes every handler that SubscribeToDragDropEvents added; called from Dispose.
		/// </summary>
		private void UnsubscribeFromDragDropEvents()
		{
			DragDropManager.RemoveDragInitializeHandler(MappingGridView, OnMappingGridDragInitialize);
			DragDropManager.RemoveDropHandler(GliederungsTreeView, OnGliederungsTreeDropped);
			DragDropManager.RemoveDragOverHandler(DataNormTreeView, OnDragOverDatanormTree);
			DragDropManager.RemoveDragOverHandler(GliederungsTreeView, OnDragOverGliederungsTreeView);
			DragDropManager.RemovePreviewDropHandler(GliederungsTreeView, OnPreviewDropGliederungsTree);
			DragDropManager.RemoveDragDropCompletedHandler(DataNormTreeView, OnDragDropCompletedDatanormTree);
			DragDropManager.RemoveDragDropCompletedHandler(GliederungsTreeView, OnDragDropCompletedGliederungsTree);
			DragDropManager.RemoveDragDropCompletedHandler(MappingGridView, OnDragDropCompletedMappingGridView);
		}

		private void GliederungsTreeView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (IsSelectionChangedEventActive)
			{
				return;
			}

			_isSelectionChangedEventPublishedByGliederungsTreeView = true;

			try
			{
				// Only article rows are turned into Datanorm articles; selected groups add nothing
				// to the sync.
				var selectedArtikels = ((ObservableCollection<object>)GliederungsTreeView.SelectedItems).OfType<ProductGroupItemViewModel>()
					.Select(productGroupItemViewModel => ViewModel.DataNormRepository.TryGetArtikel(
						new DatanormLink(productGroupItemViewModel.ProductGroupItem.HerstellerId,
						productGroupItemViewModel.ProductGroupItem.ArtikelId)));

				SelectArtikels(selectedArtikels);
			}
			finally
			{
				_isSelectionChangedEventPublishedByGliederungsTreeView = false;
			}
		}

		private void MappingGridView_OnDeleting(object sender, GridViewDeletingEventArgs e)
		{
			// Cancel keeps the rows. OK sets the deleting flag, which MappingGridView_OnDeleted
			// clears after the view model has removed them.
			if (MessageBox.Show($"Wollen Sie die {e.Items.Count()} Zeile(n) wirklich löschen?", "Frage", MessageBoxButton.OKCancel) ==
			    MessageBoxResult.Cancel)
			{
				e.Cancel = true;
				return;
			}

			_isMappingDeleting = true;
		}

		private void ButtonBase_OnClick(object sender, RoutedEventArgs e)
		{
			ViewModel.SaveChanges();
		}

		#endregion
	}
}
