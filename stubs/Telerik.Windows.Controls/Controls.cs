// Stand-in for Telerik UI for WPF, Telerik.Windows.Controls.dll: the list box, drop-down button, selection and
// drop enums and the visual-tree helpers, on the WPF controls.
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.DragDrop")]
[assembly: XmlnsPrefix("http://schemas.telerik.com/2008/xaml/presentation", "telerik")]

namespace Telerik.Windows
{
	public partial class RadRoutedEventArgs : RoutedEventArgs
	{
	}
}

namespace Telerik.Windows.Controls
{
	public partial class RadListBox : ListBox
	{
	}

	public partial class RadDropDownButton : ContentControl
	{
		/// <summary>
		/// Only stored in this stub, which never shows a drop-down, unlike Telerik's
		/// RadDropDownButton, which opens its content in a popup.
		/// </summary>
		public DataTemplate DropDownContentTemplate { get; set; }
	}

	public enum DropPosition
	{
		Before,
		Inside,
		After
	}

	public enum DropAction
	{
		None,
		Move
	}

	public partial class SelectionChangeEventArgs : RadRoutedEventArgs
	{
	}

	/// <summary>Walks the visual tree (parents and children of a given type).</summary>
	public static partial class ParentOfTypeExtensions
	{
		public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
		{
			var parent = element == null ? null : VisualTreeHelper.GetParent(element);
			while (parent != null && !(parent is T))
			{
				parent = VisualTreeHelper.GetParent(parent);
			}
			return (T)parent;
		}
	}

	public static partial class ChildrenOfTypeExtensions
	{
		public static IEnumerable<T> ChildrenOfType<T>(this DependencyObject element) where T : DependencyObject
		{
			for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
			{
				var child = VisualTreeHelper.GetChild(element, i);
				if (child is T found)
				{
					yield return found;
				}
				foreach (var grandChild in child.ChildrenOfType<T>())
				{
					yield return grandChild;
				}
			}
		}

		public static T FindChildByType<T>(this DependencyObject element) where T : DependencyObject
		{
			foreach (var child in element.ChildrenOfType<T>())
			{
				return child;
			}
			return null;
		}
	}
}
