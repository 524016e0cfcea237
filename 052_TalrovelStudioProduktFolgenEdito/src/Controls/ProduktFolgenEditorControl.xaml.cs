/*
 * Lets the user drag articles within an article grid, drag facet-search results into it, and
 * reorder product sequences in a tree, writing each change back to the view model and saving it.
 * Drag initialization on the grid or the facet list puts the dragged object and a shared
 * DropDetails into the payload. OnRowDragOver, attached to each loaded row, fills in the drop
 * index and shows an orange position line. OnArtikelDrop then moves or inserts articles, and
 * completion hides the line and saves the active group. Tree drags are limited to moving sequences
 * within one component, and their completion rebuilds and saves the group order.
 */
using Talrovel.Common.WPF;
using Talrovel.Studio.ProduktFolgenEditor.ViewModels;
using Talrovel.Studio.UI.WPF;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.TreeView;
using Telerik.Windows.DragDrop;
using Telerik.Windows.DragDrop.Behaviors;
using DragEventArgs = Telerik.Windows.DragDrop.DragEventArgs;

namespace Talrovel.Studio.ProduktFolgenEditor.Controls
{
  public partial class ProduktFolgenEditorControl : UserControl
  {
    /// <summary>
    /// Used as the Name of the feedback presenter and looked up with FindName before adding, so the
    /// presenter is added to the host only when no element of that name is found.
    /// </summary>
    private const string DropPositionFeedbackElementName = "DragBetweenItemsFeedback";

    /// <summary>
    /// Stays null until the callback queued in the constructor runs;
    /// ShowDropPositionFeedbackPresenter checks this through IsDropPositionFeedbackAvailable.
    /// </summary>
    private ContentPresenter _dropPositionFeedbackPresenter;
    /// <summary>
    /// The nearest Grid ancestor of ArtikelGridView; feedback offsets are measured relative to it.
    /// When no such Grid exists this stays null and the position line is never shown.
    /// </summary>
    private Grid _dropPositionFeedbackPresenterHost;

    #region Properties
    /// <summary>
    /// Casts DataContext on each access, so the handlers always work on the current view model; a
    /// DataContext of another type makes the cast throw.
    /// </summary>
    private ProduktFolgenEditorViewModel ProduktFolgenEditorViewModel
    {
      get { return (ProduktFolgenEditorViewModel)DataContext; }
    }
    #endregion

    #region Constructor

    public ProduktFolgenEditorControl()
    {
      InitializeComponent();

      // Queued on the dispatcher rather than run inline, so the ancestor lookup in
      // AttachDropPositionFeedback happens after construction has finished.
      ArtikelGridView.Dispatcher.BeginInvoke(
        new Action(() =>
                   {
                     _dropPositionFeedbackPresenter = new ContentPresenter
                                                      {
                                                        Name = DropPositionFeedbackElementName,
                                                        HorizontalAlignment = HorizontalAlignment.Left,
                                                        VerticalAlignment = VerticalAlignment.Top,
                                                        RenderTransformOrigin = new Point(0.5, 0.5)
                                                      };

                     AttachDropPositionFeedback();
                   }));

      // Dispose removes exactly the handlers added here, so both methods must be kept in step.
      SubscribeToDragDropEvents();

      // Every filter change replaces the facet result list that
      // OnDragInitializeFromFacetSearchResult drags from.
      FacetedSearchViewer.FacetedSearch.FilterChanged += FacetedSearch_FilterChanged;
    }

    private void SubscribeToDragDropEvents()
    {
      DragDropManager.AddDragInitializeHandler(ArtikelGridView, OnDragInitializeFromGridView);
      DragDropManager.AddDropHandler(this.ArtikelGridView, OnArtikelDrop);
      DragDropManager.AddDragDropCompletedHandler(this.ArtikelGridView, OnDragDropCompleted);

      DragDropManager.AddDragInitializeHandler(FacetErgebnisView, OnDragInitializeFromFacetSearchResult);
      DragDropManager.AddDragDropCompletedHandler(this.FacetErgebnisView, OnDragDropCompleted);

      // The final true registers for already handled events too, so these handlers still run when
      // the tree's own drag logic has marked the event handled.
      DragDropManager.AddDragOverHandler(this.ProduktFolgenTreeView, OnDragOverProduktFolgenTree, true);
      DragDropManager.AddDragDropCompletedHandler(this.ProduktFolgenTreeView, OnDragDropCompletedProduktFolgenTreeViewTree, true);
    }

    public void Dispose()
    {
      DragDropManager.RemoveDragInitializeHandler(ArtikelGridView, OnDragInitializeFromGridView);
      DragDropManager.RemoveDropHandler(this.ArtikelGridView, OnArtikelDrop);
      DragDropManager.RemoveDragDropCompletedHandler(this.ArtikelGridView, OnDragDropCompleted);

      DragDropManager.RemoveDragInitializeHandler(FacetErgebnisView, OnDragInitializeFromFacetSearchResult);
      DragDropManager.RemoveDragDropCompletedHandler(this.FacetErgebnisView, OnDragDropCompleted);

      DragDropManager.RemoveDragOverHandler(this.ProduktFolgenTreeView, OnDragOverProduktFolgenTree);
      DragDropManager.RemoveDragDropCompletedHandler(this.ProduktFolgenTreeView, OnDragDropCompletedProduktFolgenTreeViewTree);
    }

    #endregion

    #region On Drag & Drop Events

    #region On DragOver ProduktFolgenTreeView - Do NOT insert items to another position (move items is not allowed but drag and drop - replace position)
    /// <summary>
    /// Starts every drag-over with DropAction.None and allows a Move only when all dragged items
    /// are product sequences, the target is not one of them, and the first dragged item's component
    /// equals the target's. For example, dragging sequence A of component X onto sequence B of X
    /// becomes Move Before B, while onto a sequence of component Y it stays None. The finally block
    /// refreshes the drag visual after each early return as well.
    /// </summary>
    private void OnDragOverProduktFolgenTree(object sender, DragEventArgs e)
    {
      var dragDropOptions = DragDropPayloadManager.GetDataFromObject(e.Data, TreeViewDragDropOptions.Key) as TreeViewDragDropOptions;
      if (dragDropOptions?.DropTargetItem != null)
      {
        dragDropOptions.DropAction = DropAction.None;
        try
        {
          // Dragging a component node is never allowed, so None is kept.
          if (dragDropOptions.DraggedItems.OfType<BauteilViewModel>().Any())
          {
            return;
          }

          // A mix of types, or items that are not product sequences, falls through with None.
          if (dragDropOptions.DraggedItems.All(item => item is ProduktFolgeViewModel))
          {
            if (dragDropOptions.DraggedItems.Contains(dragDropOptions.DropTargetItem.Item))
            {
              return;
            }

            // When the target is not a product sequence this is null, so the comparison below
            // fails for any dragged sequence that has a component.
            var selectedBauteilViewModel = (dragDropOptions.DropTargetItem.Item as ProduktFolgeViewModel)?.BauteilViewModel;
            if (dragDropOptions.DraggedItems.OfType<ProduktFolgeViewModel>().First().BauteilViewModel != selectedBauteilViewModel)
            {
              return;
            }
            dragDropOptions.DropAction = DropAction.Move;
            dragDropOptions.DropPosition = DropPosition.Before;
          }
        }
        finally
        {
          dragDropOptions.UpdateDragVisual();
        }
      }
    }
    #endregion

    #region On DragDropCompleted ProduktFolgenTreeView
    /// <summary>
    /// Runs when a tree drag ends, even if the drop action was None, as long as the payload held a
    /// product sequence. It rebuilds the group's Produktfolgen list in the order of
    /// AktiveProduktFolgeViewModels, replacing the old contents, and saves the group.
    /// </summary>
    private void OnDragDropCompletedProduktFolgenTreeViewTree(object sender, DragDropCompletedEventArgs e)
    {
      var dragDropOptions = DragDropPayloadManager.GetDataFromObject(e.Data, TreeViewDragDropOptions.Key) as TreeViewDragDropOptions;
      if(dragDropOptions != null)
      {
        var draggedProduktFolge = dragDropOptions.DraggedItems.OfType<ProduktFolgeViewModel>().FirstOrDefault();
        if (draggedProduktFolge == null)
          return;

        var selectedBauteilViewModel = draggedProduktFolge.BauteilViewModel;
        var produktfolgen = selectedBauteilViewModel.AktiveProduktFolgeViewModels.Select(p => p.Produktfolge);
        selectedBauteilViewModel.AktiveProduktfolgenGruppe.Produktfolgen.Clear();
        selectedBauteilViewModel.AktiveProduktfolgenGruppe.Produktfolgen.AddRange(produktfolgen);

        ProduktFolgenEditorViewModel.SaveProduktfolgenGruppe(selectedBauteilViewModel.AktiveProduktfolgenGruppe);
      }
    }

    #endregion

    private void OnDragInitializeFromGridView(object sender, DragInitializeEventArgs e)
    {
      // The drag can start on a child element of the row, so the row is searched upward from the
      // original source.
      var row = e.OriginalSource as GridViewRow ??
                (e.OriginalSource as FrameworkElement).ParentOfType<GridViewRow>();
      if (row == null || row.Name == "PART_RowResizer")
      {
        // No row found or the row is being resized.
        return;
      }

      var draggedItem = row.Item;
      SetDragPayload(draggedItem, e);
    }

    /// <summary>
    /// Stores the item under "DraggedItem" and a DropDetails under "DropDetails"; OnRowDragOver and
    /// OnArtikelDrop read them back by these keys. The same DropDetails is the drag visual's
    /// content, so the values OnRowDragOver writes into it are available to the
    /// DraggedItemTemplate. The offset keeps the visual where the mouse grabbed it.
    /// </summary>
    private void SetDragPayload(object draggedItem, DragInitializeEventArgs e)
    {
      var dragDropDetails = new DropDetails
                            {
                              CurrentDraggedItem = draggedItem
                            };

      var dataPackage = DragDropPayloadManager.GeneratePayload(null);
      dataPackage.SetData("DraggedItem", draggedItem);
      dataPackage.SetData("DropDetails", dragDropDetails);

      e.Data = dataPackage;
      e.DragVisual = new DragVisual
                     {
                       Content = dragDropDetails,
                       ContentTemplate = this.ArtikelGridView.Resources["DraggedItemTemplate"] as
                                         DataTemplate
                     };

      e.DragVisualOffset = e.RelativeStartPoint;
      e.AllowedEffects = DragDropEffects.All;
    }

    /// <summary>
    /// The drop inserts into the selected product sequence, so dragging is cancelled when none is
    /// selected.
    /// </summary>
    private void OnDragInitializeFromFacetSearchResult(object sender, DragInitializeEventArgs e)
    {
      if (ProduktFolgenEditorViewModel.SelectedProduktFolgeViewModel == null)
      {
        e.Cancel = true;
        return;
      }

      var facetErgebnisView = (RadListBox)sender;
      // The whole SelectedItems collection becomes the payload, not a single item. OnArtikelDrop
      // treats any payload that is not an ArtikelViewModel as an IList of FacetErgebnisViewModel.
      var draggedItem = facetErgebnisView.SelectedItems;

      this.SetDragPayload(draggedItem, e);
    }

    #region On DragOver ProduktArtikelTreeView
    /// <summary>
    /// Computes DropIndex so that OnArtikelDrop can remove the dragged article first and then
    /// insert at that index. For the rows a,b,c,d,e, dragging b over the lower half of d gives
    /// overDropIndex 3-1=2 and then After gives 3; after removing b, inserting at 3 yields
    /// a,c,d,b,e. Dragging d over the upper half of b keeps 1, and the result is a,d,b,c,e.
    /// </summary>
    private void OnRowDragOver(object sender, DragEventArgs e)
    {
      var row = sender as GridViewRow;
      var dropDetails = DragDropPayloadManager.GetDataFromObject(e.Data, "DropDetails") as DropDetails;
      if (dropDetails == null || row == null)
      {
        return;
      }

      dropDetails.CurrentDraggedOverItem = row.DataContext;
      // Dropping a row on itself is marked None, which OnArtikelDrop checks first.
      if (dropDetails.CurrentDraggedItem == dropDetails.CurrentDraggedOverItem)
      {
        e.Effects = DragDropEffects.None;
        e.Handled = true;
        return;
      }

      dropDetails.CurrentDropPosition = this.GetDropPositionFromPoint(e.GetPosition(row), row);
      int overDropIndex = this.ArtikelGridView.Items.IndexOf(row.DataContext);
      // Is -1 for a facet drag, because the payload is the SelectedItems collection, which is not
      // a grid item.
      int draggedIndex = this.ArtikelGridView.Items.IndexOf(DragDropPayloadManager.GetDataFromObject(e.Data, "DraggedItem"));

      //Insert Item at end
      if (overDropIndex >= row.GridViewDataControl.Items.Count - 1 && dropDetails.CurrentDropPosition == DropPosition.After)
      {
        // Over the lower half of the last row the index stays the last index. A moved article is
        // removed first, so inserting there appends it, and a facet insert at DropIndex+1 also
        // lands at the end.
        dropDetails.DropIndex = overDropIndex;
        this.ShowDropPositionFeedbackPresenter(row, dropDetails.CurrentDropPosition);
        return;
      }

      // When the dragged row is above the target, removing it shifts the target up by one, hence
      // the decrement; a facet drag with index -1 also takes this branch.
      overDropIndex = draggedIndex > overDropIndex ? overDropIndex : overDropIndex - 1;
      dropDetails.DropIndex = dropDetails.CurrentDropPosition == DropPosition.Before ? overDropIndex : overDropIndex + 1;

      this.ShowDropPositionFeedbackPresenter(row, dropDetails.CurrentDropPosition);
    }

    #endregion

    #region On DropPosition ProduktArtikelTreeView

    private void OnArtikelDrop(object sender, DragEventArgs e)
    {
      // Effects is None when a row was dropped on itself.
      if (e.Effects == DragDropEffects.None)
      {
        return;
      }

      var dropDetails = DragDropPayloadManager.GetDataFromObject(e.Data, "DropDetails") as DropDetails;
      if (dropDetails == null)
        return;

      if (dropDetails.CurrentDraggedItem is ArtikelViewModel)
      {
        ProduktFolgenEditorViewModel.SelectedArtikelViewModels.Remove((ArtikelViewModel)dropDetails.CurrentDraggedItem);
        // Removing before inserting is what the index arithmetic in OnRowDragOver assumes.
        ProduktFolgenEditorViewModel.SelectedArtikelViewModels.Insert(dropDetails.DropIndex, (ArtikelViewModel)dropDetails.CurrentDraggedItem);
        SetProduktfolgeModel();
      }
      else
      {
        // Results whose DatanormLink is already in the list, including ones added earlier in this
        // loop, are skipped and named in the warning shown afterwards.
        var facetErgebnisses = ((IList)dropDetails.CurrentDraggedItem).Cast<FacetErgebnisViewModel>();
        var nichtAdde = new List<string>();
        foreach (var facetErgebnisViewModel in facetErgebnisses)
        {
          if (ProduktFolgenEditorViewModel.SelectedArtikelViewModels.Any(a => a.DatanormLink == facetErgebnisViewModel.DatanormLink))
          {
            nichtAdde.Add(facetErgebnisViewModel.DatanormLink.ToString());
            continue;
          }
          var item = ProduktFolgenEditorViewModel.AddAndCreateArtikelViewModel(facetErgebnisViewModel.DatanormLink ?? Common.Domaintypes.DatanormLink.Empty);

          // No row was dragged over, so there is no DropIndex and the new article is appended.
          if (dropDetails.CurrentDraggedOverItem == null)
          {
            ProduktFolgenEditorViewModel.SelectedArtikelViewModels.Add(item);
          }
          else
          {
            // Undoes the decrement that OnRowDragOver applied for index -1. Over row 2, the upper
            // half gives DropIndex 1 and an insert at 2 (before that row); the lower half gives 2
            // and an insert at 3 (after it).
            ProduktFolgenEditorViewModel.SelectedArtikelViewModels.Insert(dropDetails.DropIndex + 1, item);
          }
        }
        SetProduktfolgeModel();
        if (nichtAdde.Any())
        {
          var meldung = string.Format("Folgende Artikel wurden nicht eingefügt, da schon enthalten: '{0}'", string.Join(", \n", nichtAdde));
          MessageBox.Show(meldung, "Warnung", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
      }
    }

    #endregion

    /// <summary>
    /// Replaces the model's Produkte with the ProduktfolgeItem of each ArtikelViewModel of the
    /// selected sequence, in view order, so the saved model matches the grid.
    /// </summary>
    private void SetProduktfolgeModel()
    {
      var produktFolgeViewModel = this.ProduktFolgenEditorViewModel.SelectedProduktFolgeViewModel;
      var produtItems = produktFolgeViewModel.ArtikelViewModels.Select(a => a.ProduktfolgeItem);
      produktFolgeViewModel.Produktfolge.Produkte.Clear();
      produktFolgeViewModel.Produktfolge.Produkte.AddRange(produtItems);
    }

    /// <summary>
    /// Registered for both the article grid and the facet list, so every drag from either one ends
    /// with the line hidden and the group saved, whatever the drop did.
    /// </summary>
    private void OnDragDropCompleted(object sender, DragDropCompletedEventArgs e)
    {
      this.HideDropPositionFeedbackPresenter();
      this.SaveSelectedProduktfolgenGruppe();
    }

    /// <summary>
    /// Saves the active group of SelectedBauteilViewModel, not of the component a dragged item
    /// belongs to.
    /// </summary>
    private void SaveSelectedProduktfolgenGruppe()
    {
      ProduktFolgenEditorViewModel.SaveProduktfolgenGruppe(ProduktFolgenEditorViewModel.SelectedBauteilViewModel.AktiveProduktfolgenGruppe);
    }

    #endregion

    #region Helper Methods

    /// <summary>
    /// The point is relative to the row. With ActualHeight 30, Y 10 gives Before and Y 15 gives
    /// After, because the comparison is strict. Inside is returned only for a null row, which
    /// OnRowDragOver never passes.
    /// </summary>
    private DropPosition GetDropPositionFromPoint(Point absoluteMousePosition, GridViewRow row)
    {
      if (row != null)
      {
        bool isInUpperHalf = absoluteMousePosition.Y < row.ActualHeight / 2;

        return isInUpperHalf ? DropPosition.Before : DropPosition.After;
      }
      return DropPosition.Inside;
    }

    #endregion Helper Methods

    private void ProduktFolgenTreeView_OnKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key.Equals(Key.Delete) && ProduktFolgenEditorViewModel.CanDeleteSelectedProduktFolge())
      {
        ProduktFolgenEditorViewModel.DeleteSelectedProduktFolge();
      }
    }

    private void ArtikelGridView_OnRowLoaded(object sender, RowLoadedEventArgs e)
    {
      // Only data rows get the drag-over handler.
      if (e.Row is GridViewHeaderRow || e.Row is GridViewNewRow || e.Row is GridViewFooterRow)
      {
        return;
      }

      var artikelRow = e.Row as GridViewRow;
      this.InitializeRowDragAndDrop(artikelRow);
    }

    private void FacetedSearch_FilterChanged(object sender, EventArgs e)
    {
      // When the search or its FilteredItems is null the list becomes empty; each item must be an
      // IProdukt or the Cast throws during enumeration.
      ProduktFolgenEditorViewModel.FacetErgebnisViewModels =
        FacetedSearchViewer.FacetedSearch?.FilteredItems?.Cast<Core.Produktdaten.IProdukt>()
                                                        .Select(produkt => new FacetErgebnisViewModel(produkt)) ??
                                                        Enumerable.Empty<FacetErgebnisViewModel>();
    }

    private void InitializeRowDragAndDrop(GridViewRow row)
    {
      if (row == null)
        return;

      // Removing before adding keeps a single handler on a row that is loaded more than once.
      DragDropManager.RemoveDragOverHandler(row, OnRowDragOver);
      DragDropManager.AddDragOverHandler(row, OnRowDragOver);
    }

    #region DragAndDrop Drop Position
    /// <summary>
    /// Stretches the line to the row's width and moves it to the row's top or bottom edge by a
    /// render transform.
    /// </summary>
    private void ShowDropPositionFeedbackPresenter(GridViewRow row, DropPosition lastRowDropPosition)
    {
      if (!this.IsDropPositionFeedbackAvailable())
      {
        return;
      }

      var offsetInRelationToDataElements = this.GetDropPositionFeedbackOffset(row, lastRowDropPosition);
      _dropPositionFeedbackPresenter.Visibility = Visibility.Visible;
      _dropPositionFeedbackPresenter.Width = row.ActualWidth;
      _dropPositionFeedbackPresenter.RenderTransform = new TranslateTransform { Y = offsetInRelationToDataElements.Y, X = offsetInRelationToDataElements.X };
    }

    private bool IsDropPositionFeedbackAvailable()
    {
      return _dropPositionFeedbackPresenterHost != null && _dropPositionFeedbackPresenter != null;
    }

    /// <summary>
    /// Takes the row's top-left corner in host coordinates, moves to the bottom edge for After, and
    /// then lifts by half the presenter height so the line is centred on the boundary. For a row at
    /// Y 120 with height 30 and an 8-pixel presenter, After gives 120+30-4=146.
    /// </summary>
    private Point GetDropPositionFeedbackOffset(GridViewRow row, DropPosition dropPosition)
    {
      Point offset = new Point
                     {
                       Y = row.TransformToVisual(this._dropPositionFeedbackPresenterHost).Transform(new Point(0, 0)).Y,
                       X = row.TransformToVisual(this._dropPositionFeedbackPresenterHost).Transform(new Point(0, 0)).X
                     };

      if (dropPosition == DropPosition.After)
      {
        offset.Y += row.ActualHeight;
      }
      offset.Y -= this._dropPositionFeedbackPresenter.ActualHeight / 2;
      return offset;
    }
    #endregion DragAndDrop Drop Position
    /// <summary>
    /// When no Grid ancestor is found the presenter is never added and the feedback stays
    /// unavailable. Hide runs in both cases, so the presenter starts collapsed.
    /// </summary>
    private void AttachDropPositionFeedback()
    {
      this._dropPositionFeedbackPresenterHost = this.ArtikelGridView.ParentOfType<Grid>();
      if (this._dropPositionFeedbackPresenterHost != null)
      {
        this._dropPositionFeedbackPresenter.Content = CreateDefaultDropPositionFeedback();
        if (this._dropPositionFeedbackPresenterHost != null &&
            this._dropPositionFeedbackPresenterHost.FindName(this._dropPositionFeedbackPresenter.Name) == null)
        {
          this._dropPositionFeedbackPresenterHost.Children.Add(this._dropPositionFeedbackPresenter);
        }
      }

      this.HideDropPositionFeedbackPresenter();
    }

    private void HideDropPositionFeedbackPresenter()
    {
      // Clears the transform so that a stale offset is not reused when the line is shown again.
      this._dropPositionFeedbackPresenter.RenderTransform = new TranslateTransform { X = 0, Y = 0 };
      this._dropPositionFeedbackPresenter.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// Builds an 8-pixel-high orange marker: an 8×8 dot in a fixed column followed by a 2-pixel
    /// rounded bar filling the star column. Hit testing is turned off on the container so the
    /// marker does not take mouse input during the drag.
    /// </summary>
    private static UIElement CreateDefaultDropPositionFeedback()
    {
      var grid = new Grid
               {
                 Height = 8,
                 HorizontalAlignment = HorizontalAlignment.Stretch,
                 IsHitTestVisible = false,
                 VerticalAlignment = VerticalAlignment.Stretch
               };

      grid.ColumnDefinitions.Add(new ColumnDefinition
      {
        Width = new GridLength(8)
      });
      grid.ColumnDefinitions.Add(new ColumnDefinition
      {
        Width = new GridLength(100, GridUnitType.Star)
      });

      var ellipse = new Ellipse
                    {
                      Stroke = new SolidColorBrush(Colors.Orange),
                      StrokeThickness = 2,
                      Fill = new SolidColorBrush(Colors.Orange),
                      HorizontalAlignment = HorizontalAlignment.Stretch,
                      VerticalAlignment = VerticalAlignment.Stretch,
                      Width = 8,
                      Height = 8
                    };

      var rectangle = new Rectangle
                      {
                        Fill = new SolidColorBrush(Colors.Orange),
                        RadiusX = 2,
                        RadiusY = 2,
                        VerticalAlignment = VerticalAlignment.Stretch,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        Height = 2
                      };

      Grid.SetColumn(ellipse, 0);
      Grid.SetColumn(rectangle, 1);

      grid.Children.Add(ellipse);
      grid.Children.Add(rectangle);
      Panel.SetZIndex(grid, 10000);

      return grid;
    }

    private void ArtikelGridView_OnDeleted(object sender, GridViewDeletedEventArgs e)
    {
      // Only ArtikelViewModel items of the deleted rows are passed on; any other kind of item is
      // ignored.
      ProduktFolgenEditorViewModel.DeleteArtikelViewModels(e.Items.OfType<ArtikelViewModel>());
    }

    /// <summary>
    /// Checks the new name before the edit is committed. On failure it shows a message and sets
    /// Handled, which returns the rejection to the tree; on success Handled is false and OnEdited
    /// saves.
    /// </summary>
    private void ProduktFolgenTreeView_OnPreviewEdited(object sender, RadTreeViewItemEditedEventArgs e)
    {
      var produktFolgeViewModel = (ProduktFolgeViewModel)e.NewValue;
      var result = ProduktFolgenEditorViewModel.CanRenameActiveProduktfolge(produktFolgeViewModel);

      if (!result)
        MessageBox.Show(string.Format("Bitte prüfen Sie den Namen {0} der Produktfolge. Enthält der Name mindestens ein Zeichen und ist noch nicht vergeben?", produktFolgeViewModel.DisplayName));

      e.Handled = !result;
    }

    private void ProduktFolgenTreeView_OnEdited(object sender, RadTreeViewItemEditedEventArgs e)
    {
      SaveSelectedProduktfolgenGruppe();
    }

    private void Selector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // The selected sheet is reset to 0 before the facets are swapped and set to the new number
      // only afterwards.
      ProduktFolgenEditorViewModel.SelectedBlatt = 0;

      // SelectedItem must be a boxed int, and it is used as an index into
      // FacetsDefinitions.Facets, so a null selection or a number outside that collection throws.
      var blattNummer = (int)BlattnummerComboBox.SelectedItem;
      FacetedSearchViewer.Facets.Clear();
      FacetedSearchViewer.FacetedSearch.AddFacetRange(
        Core.Hydraulic.UI.Common.ViewModels.Facetten.FacetsDefinitions.Facets[blattNummer]);
      ProduktFolgenEditorViewModel.SelectedBlatt = blattNummer;
    }
  }
}
