// Stand-in for Telerik UI for WPF, Telerik.Windows.Controls.dll: the drag-and-drop manager (Telerik.Windows.DragDrop),
// its event arguments and payload helpers, and the drop details of the row drag behaviours.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.DragDrop
{
	public delegate void DragEventHandler(object sender, DragEventArgs e);

	public delegate void DragInitializeEventHandler(object sender, DragInitializeEventArgs e);

	public delegate void DragDropCompletedEventHandler(object sender, DragDropCompletedEventArgs e);

	public partial class DragEventArgs : RadRoutedEventArgs
	{
		public object Data { get; set; }

		public DragDropEffects Effects { get; set; }

		/// <summary>
		/// Always gives the origin in this stub, unlike Telerik, which gives the pointer position
		/// relative to the element passed in.
		/// </summary>
		public Point GetPosition(IInputElement relativeTo) => default(Point);
	}

	public partial class DragInitializeEventArgs : RadRoutedEventArgs
	{
		public object Data { get; set; }

		public object DragVisual { get; set; }

		public Point DragVisualOffset { get; set; }

		public Point RelativeStartPoint { get; set; }

		public DragDropEffects AllowedEffects { get; set; }

		public bool Cancel { get; set; }
	}

	public partial class DragDropCompletedEventArgs : RadRoutedEventArgs
	{
		public object Data { get; set; }

		public DragDropEffects Effects { get; set; }
	}

	public partial class DragVisual : ContentControl
	{
	}

	public static partial class DragDropPayloadManager
	{
		public static IDataObject GeneratePayload(object dataConverter) => new DataObject();

		public static object GetDataFromObject(object data, string format) => (data as IDataObject)?.GetData(format);
	}

	/// <summary>Drag and drop on any element: handlers and the attached drag switches.</summary>
	public static partial class DragDropManager
	{
		/// <summary>
		/// Setting these only stores the value in this stub, so no drag ever starts, unlike
		/// Telerik, where AllowDrag enables dragging the element.
		/// </summary>
		public static readonly DependencyProperty AllowDragProperty = DependencyProperty.RegisterAttached("AllowDrag", typeof(bool), typeof(DragDropManager), new PropertyMetadata(false));

		public static readonly DependencyProperty AllowCapturedDragProperty = DependencyProperty.RegisterAttached("AllowCapturedDrag", typeof(bool), typeof(DragDropManager), new PropertyMetadata(false));

		public static bool GetAllowDrag(DependencyObject obj) => (bool)obj.GetValue(AllowDragProperty);

		public static void SetAllowDrag(DependencyObject obj, bool value) => obj.SetValue(AllowDragProperty, value);

		public static bool GetAllowCapturedDrag(DependencyObject obj) => (bool)obj.GetValue(AllowCapturedDragProperty);

		public static void SetAllowCapturedDrag(DependencyObject obj, bool value) => obj.SetValue(AllowCapturedDragProperty, value);

		/// <summary>
		/// The add and remove methods have empty bodies in this stub, so no drag handler ever runs,
		/// unlike Telerik, which attaches them as routed event handlers.
		/// </summary>
		public static void AddDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler) { }

		public static void RemoveDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler) { }

		public static void AddDropHandler(DependencyObject element, DragEventHandler handler, bool handledEventsToo = false) { }

		public static void RemoveDropHandler(DependencyObject element, DragEventHandler handler) { }

		public static void AddPreviewDropHandler(DependencyObject element, DragEventHandler handler, bool handledEventsToo = false) { }

		public static void RemovePreviewDropHandler(DependencyObject element, DragEventHandler handler) { }

		public static void AddDragOverHandler(DependencyObject element, DragEventHandler handler, bool handledEventsToo = false) { }

		public static void RemoveDragOverHandler(DependencyObject element, DragEventHandler handler) { }

		public static void AddDragDropCompletedHandler(DependencyObject element, DragDropCompletedEventHandler handler, bool handledEventsToo = false) { }

		public static void RemoveDragDropCompletedHandler(DependencyObject element, DragDropCompletedEventHandler handler) { }
	}
}

namespace Telerik.Windows.DragDrop.Behaviors
{
	using Telerik.Windows.Controls;

	/// <summary>What a row drag carries: the dragged item, the item it is over, the drop position and index.</summary>
	public partial class DropDetails
	{
		public object CurrentDraggedItem { get; set; }

		public object CurrentDraggedOverItem { get; set; }

		public DropPosition CurrentDropPosition { get; set; }

		public int DropIndex { get; set; }
	}
}
