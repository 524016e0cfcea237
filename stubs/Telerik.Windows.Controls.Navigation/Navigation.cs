// Stand-in for Telerik UI for WPF, Telerik.Windows.Controls.Navigation.dll: tree view (editing, selection, drag
// options) and tab control, on the WPF items controls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
	public partial class RadTabControl : TabControl
	{
	}

	public partial class RadTabItem : TabItem
	{
	}

	public partial class RadTreeView : ItemsControl
	{
		public bool IsDragDropEnabled { get; set; }

		public bool IsEditable { get; set; }

		public SelectionMode SelectionMode { get; set; }

		/// <summary>
		/// A plain property here rather than Telerik's dependency property, so XAML bindings cannot
		/// target it, and setting it raises no SelectionChanged.
		/// </summary>
		public object SelectedItem { get; set; }

		public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

		public event SelectionChangedEventHandler SelectionChanged;

		public event EventHandler<RadTreeViewItemEditedEventArgs> PreviewEdited;

		public event EventHandler<RadTreeViewItemEditedEventArgs> Edited;

		/// <summary>The container of an item at any depth, or null.</summary>
		public RadTreeViewItem ContainerFromItemRecursive(object item) => null;
	}

	public partial class RadTreeViewItem : HeaderedItemsControl
	{
		public object Item { get; set; }

		public RadTreeViewItem ParentItem { get; set; }

		public RadTreeViewItem RootItem { get; set; }

		public RadTreeView ParentTreeView { get; set; }
	}

	public partial class RadTreeViewItemEditedEventArgs : RadRoutedEventArgs
	{
		public object NewValue { get; set; }
	}
}

namespace Telerik.Windows.Controls.TreeView
{
	/// <summary>What a tree-view drag carries.</summary>
	public partial class TreeViewDragDropOptions
	{
		public const string Key = "TreeViewDragDropOptions";

		public IEnumerable<object> DraggedItems { get; private set; } = new object[0];

		public RadTreeViewItem DragSourceItem { get; set; }

		public RadTreeViewItem DropTargetItem { get; set; }

		public DropAction DropAction { get; set; }

		public DropPosition DropPosition { get; set; }

		public void SetDraggedItems(IEnumerable<object> draggedItems) => DraggedItems = draggedItems;

		/// <summary>
		/// Empty here, whereas Telerik refreshes the drag visual from these options.
		/// </summary>
		public void UpdateDragVisual()
		{
		}
	}
}

namespace Telerik.Windows.Controls.TreeViewDragDrop
{
	internal static class NamespaceAnchor
	{
	}
}
