/*
 * Dialog for composing an adapter from fittings by dragging them from a tree onto a list. A left
 * press in the tree records the start point; once the mouse moves past the system drag distance
 * with the button held, the fitting under the pointer becomes drag data keyed by the string
 * "AdaptersCombinationDialog". Dropping on the list inserts a new adapter part before the item
 * under the pointer or appends it, and Delete removes the selected parts; both end by calling
 * SetConnections on the view model. ItemsContainerExtensions finds the item container under a
 * point by hit testing and walking up the visual tree.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.Adapters;
using Telerik.Windows.Controls;

namespace Talrovel.Studio.Trinkwasser.Views.Dialoge.Adapters
{
	public partial class AdaptersCombinationDialog : TalrovelDialog, System.IDisposable
	{
		/// <summary>
		/// Press position relative to the root element, updated on each left press and compared
		/// with move positions taken the same way.
		/// </summary>
		private Point _startPoint = new Point();
		public AdaptersCombinationDialog()
		{
			InitializeComponent();
		}

		public AdaptersCombinationDialog(AdaptersCombinationViewModel viewModel) : this()
		{
			DataContext = viewModel;
		}


		/// <summary>
		/// Null when the parameterless constructor was used and no DataContext was set; any other
		/// DataContext type makes the cast throw.
		/// </summary>
		public AdaptersCombinationViewModel ViewModel => (AdaptersCombinationViewModel) DataContext;

	    public void Dispose()
	    {
	    }

	    private void RadTreeView_OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			_startPoint = e.GetPosition(null);
		}

		private void RadTreeView_OnPreviewMouseMove(object sender, MouseEventArgs e)
		{
			Point mousePos = e.GetPosition(null);
			// Example: start (100,100) and current (103,96) give diff (-3,4); with both thresholds
			// at 4, neither 3 nor 4 exceeds them, so no drag starts.
			Vector diff = _startPoint - mousePos;

			if (e.LeftButton == MouseButtonState.Pressed)
			{
				// Get the dragged RadTreeViewItem
				if (System.Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
				    System.Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					// OriginalSource can be an element inside the item's template, so the walk
					// goes up to the enclosing tree item.
					RadTreeViewItem listViewItem =
						FindAnchestor<RadTreeViewItem>((DependencyObject) e.OriginalSource);

				    // If no tree item is found or its item is not a FormstückViewModel, no drag
				    // starts.
				    if (!(listViewItem?.Item is FormstückViewModel item))
				    {
				        return;
				    }
					// Pass the dragged fitting as drag data
					DataObject dragData = new DataObject("AdaptersCombinationDialog", item);
				
					// Initialize the drag & drop operation
					DragDrop.DoDragDrop(listViewItem, dragData, DragDropEffects.Move);
				}
			}
		}

		/// <summary>
		/// Returns current itself when it already is a T, and null when the top of the visual tree
		/// is passed without a match.
		/// </summary>
		private static T FindAnchestor<T>(DependencyObject current) where T : DependencyObject
		{
			do
			{
				if (current is T)
				{
					return (T)current;
				}
				current = VisualTreeHelper.GetParent(current);
			}
			while (current != null);
			return null;
		}

		private void ListView_OnDrop(object sender, DragEventArgs e)
		{
			// Only data stored under the same key string as the tree drag is accepted.
			if (e.Data.GetDataPresent("AdaptersCombinationDialog"))
			{
				// Get the dropped fitting
				FormstückViewModel formstück = e.Data.GetData("AdaptersCombinationDialog") as FormstückViewModel;
			
				// Find the ListViewItem for which to insert data
				ListViewItem listViewItem = ListView.GetContainerAtPoint<ListViewItem>(e.GetPosition(ListView));

			    // A drop below the last row or on an empty list finds no container and appends the
			    // part.
			    if (listViewItem == null)
			    {
			        ViewModel.Adapters.Add(CreateAdapterTeilViewModel(formstück, ListView.Items.Count == 0, ListView.Items.Count > 0));
                }
			    else
			    {
                    // Insert the new adapter part at the item's position
	                int index = ListView.ItemContainerGenerator.IndexFromContainer(listViewItem);

			        // Example: dropping on the third row gives index 2, so the new part goes in
			        // front of it and the former third part moves to index 3.
			        ViewModel.Adapters.Insert(index, CreateAdapterTeilViewModel(formstück, index == 0, false));
			    }

				ViewModel.SetConnections();
			}
		}

	    private AdapterTeilViewModel CreateAdapterTeilViewModel(FormstückViewModel formstückViewModel, bool first,
	        bool last)
	    {
	        // Childs[0] and Childs[1] are cast to FormTeilAnschlussViewModel, so the fitting needs
	        // at least two children of that type or this throws.
	        return new AdapterTeilViewModel
	        {
	            Formstück = formstückViewModel.Formstück,
                AnschlussTop = (FormTeilAnschlussViewModel) formstückViewModel.Childs[0],
                AnschlussBottom = (FormTeilAnschlussViewModel) formstückViewModel.Childs[1],
            };
	    }

	    private void ListView_OnDragEnter(object sender, DragEventArgs e)
		{
			// Shows no drop effect for data without the drag key, and when the event's source is
			// the sender itself.
			if (!e.Data.GetDataPresent("AdaptersCombinationDialog") || sender == e.Source)
			{
				e.Effects = DragDropEffects.None;
			}
		}

        private void ListView_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                // Copies the selection first, because removing from Adapters changes SelectedItems
                // while it would still be enumerated.
                foreach (var selectedItem in new List<AdapterTeilViewModel>(ListView.SelectedItems.OfType<AdapterTeilViewModel>()))
                {
                    ViewModel.Adapters.Remove(selectedItem);
                }

                ViewModel.SetConnections();
            }
        }
    }

	public static class ItemsContainerExtensions
	{
		/// <summary>
		/// Returns the data item behind the container at p, or null when no container is found.
		/// </summary>
		public static object GetObjectAtPoint<TItemContainer>(this ItemsControl control, Point p) where TItemContainer : DependencyObject
		{
			var container = GetContainerAtPoint<TItemContainer>(control, p);

			if (container == null)
				return null;

			return control.ItemContainerGenerator.ItemFromContainer(container);
		}

		public static TItemContainer GetContainerAtPoint<TItemContainer>(this ItemsControl control, Point p)
			where TItemContainer : DependencyObject
		{
			// Hit-tests at p relative to control and climbs parents until a TItemContainer or the
			// top is reached; a top element of another type becomes null through the as cast.
			DependencyObject obj = VisualTreeHelper.HitTest(control, p).VisualHit;

			while (VisualTreeHelper.GetParent(obj) != null && !(obj is TItemContainer))
				obj = VisualTreeHelper.GetParent(obj);

			return obj as TItemContainer;
		}
	}
}
