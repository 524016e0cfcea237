// Stand-in for the maker's WPF helper library Talrovel.Common.WPF (outside code): the template selector that maps
// a view-model type to the control showing it, and the input box the preset picker asks names with.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Talrovel.Common.WPF
{
	internal static class PrintingNamespaceAnchor
	{
	}
}

namespace Talrovel.Common.WPF.TemplateSelectors
{
	public static partial class TemplateSelector
	{
		private static readonly Dictionary<Type, Dictionary<Type, Type>> Maps = new Dictionary<Type, Dictionary<Type, Type>>();

		/// <summary>Selectors of type TSelector show a view model of the given type with a TControl.</summary>
		public static void MapTypeToControlUsingSelector<TSelector, TControl>(Type viewModelType)
			where TSelector : DataTemplateSelector
			where TControl : FrameworkElement
		{
			if (!Maps.TryGetValue(typeof(TSelector), out var map))
			{
				Maps[typeof(TSelector)] = map = new Dictionary<Type, Type>();
			}

			map[viewModelType] = typeof(TControl);
		}

		public static Type TryGetControlType(Type selectorType, Type viewModelType) =>
			Maps.TryGetValue(selectorType, out var map) && map.TryGetValue(viewModelType, out var control) ? control : null;
	}
}

namespace Talrovel.Common.WPF.Dialogs
{
	public partial interface IInputBox
	{
	}

	public partial class InputBoxFassade : IInputBox
	{
		public static IInputBox Create() => new InputBoxFassade();
	}
}

namespace Talrovel.Common.WPF.Dialogs
{
	/// <summary>The open/save file dialog (a null result counts as neither confirmed nor cancelled).</summary>
	public partial interface ITalrovelFileDialog
	{
		string DefaultExt { get; set; }

		string FileName { get; set; }

		string[] FileNames { get; }

		bool? ShowOpenFilesDialog();

		bool? ShowSaveFileDialog();
	}
}

namespace Talrovel.Common.WPF.Dialogs
{
	using System.ComponentModel;

	/// <summary>Base window of the application's dialogs.</summary>
	public partial class TalrovelDialog : Window, INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
