// Stand-in for Telerik UI for WPF, Telerik.Windows.Controls.GridView.dll: the grid view (items, selection, columns,
// filter/group descriptors, row and edit events) on the WPF items control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]

namespace Telerik.Windows.Controls
{
	public partial class RadGridView : GridViewDataControl
	{
	}

	public partial class GridViewColumn : FrameworkContentElement
	{
		public DataTemplate CellTemplate { get; set; }
	}

	public partial class GridViewDataColumn : GridViewColumn
	{
	}
}

namespace Telerik.Windows.Controls.GridView
{
	public partial class GridViewDataControl : ItemsControl
	{
		public SelectionMode SelectionMode { get; set; }

		/// <summary>
		/// A plain property here rather than the dependency property of Telerik's grid, so a XAML
		/// binding cannot target it, and setting it neither selects a row nor raises
		/// SelectionChanged.
		/// </summary>
		public object SelectedItem { get; set; }

		public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

		public ObservableCollection<GridViewColumn> Columns { get; } = new ObservableCollection<GridViewColumn>();

		public CompositeFilterDescriptorCollection FilterDescriptors { get; } = new CompositeFilterDescriptorCollection();

		public GroupDescriptorCollection GroupDescriptors { get; } = new GroupDescriptorCollection();

		/// <summary>
		/// Unlike Telerik's grid, this only appends to SelectedItems: it raises no SelectionChanged
		/// and leaves SelectedItem as it was.
		/// </summary>
		public void Select(IEnumerable items)
		{
			foreach (var item in items)
			{
				SelectedItems.Add(item);
			}
		}

		public event EventHandler<SelectionChangeEventArgs> SelectionChanged;

		public event EventHandler<RowLoadedEventArgs> RowLoaded;

		public event EventHandler<GridViewDeletingEventArgs> Deleting;

		public event EventHandler<GridViewDeletedEventArgs> Deleted;

		public event EventHandler<GridViewCellEditEndedEventArgs> CellEditEnded;

		public event EventHandler<FilterOperatorsLoadingEventArgs> FilterOperatorsLoading;

		public event EventHandler<EditorCreatedEventArgs> FieldFilterEditorCreated;
	}

	public partial class GridViewRowItem : Control
	{
		public object Item { get; set; }
	}

	public partial class GridViewRow : GridViewRowItem
	{
		public GridViewDataControl GridViewDataControl { get; set; }
	}

	public partial class GridViewHeaderRow : GridViewRowItem
	{
	}

	public partial class GridViewNewRow : GridViewRowItem
	{
	}

	public partial class GridViewFooterRow : GridViewRowItem
	{
	}

	public partial class RowLoadedEventArgs : EventArgs
	{
		public GridViewRowItem Row { get; set; }
	}

	public partial class GridViewDeletingEventArgs : EventArgs
	{
		public IEnumerable<object> Items { get; set; } = new object[0];

		public bool Cancel { get; set; }
	}

	public partial class GridViewDeletedEventArgs : EventArgs
	{
		public IEnumerable<object> Items { get; set; } = new object[0];
	}

	public partial class GridViewCellEditEndedEventArgs : EventArgs
	{
	}

	public partial class FilterOperatorsLoadingEventArgs : EventArgs
	{
		public FilterOperator DefaultOperator1 { get; set; }

		public FilterOperator DefaultOperator2 { get; set; }
	}

	public partial class EditorCreatedEventArgs : EventArgs
	{
	}
}
