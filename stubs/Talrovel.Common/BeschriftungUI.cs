// Stand-in for the maker's common library (Talrovel.Common): file helpers the labelling UI (009) calls.
using System.IO;

namespace Talrovel.Common.IO
{
	public static partial class FileIOHelper
	{
		/// <summary>Working replacement: the first "name", "name (1)", "name (2)"... with no file of that name and extension in the folder.</summary>
		public static string IncrementFileName(string fileName, string directory, string extension)
		{
			var name = Path.GetFileNameWithoutExtension(fileName);
			var result = name;
			for (var i = 1; File.Exists(Path.Combine(directory, result + extension)); i++)
			{
				result = $"{name} ({i})";
			}
			return result;
		}
	}
}

namespace Talrovel.Common.UiServices.ViewModels
{
	/// <summary>Shows the dialog of its view model.</summary>
	public partial interface IDialogViewer<TViewModel>
	{
		TViewModel ViewModel { get; }

		bool? ShowDialog();
	}
}

namespace Talrovel.Common.ViewModels
{
	using System;
	using System.Collections;
	using System.Collections.ObjectModel;
	using System.Linq;

	public abstract partial class TalrovelDialogViewModel
	{
		private PropertyValidator _propertyValidator;

		/// <summary>Validates the view model's properties by name.</summary>
		protected PropertyValidator PropertyValidator => _propertyValidator ?? (_propertyValidator = new PropertyValidator());

		/// <summary>The error of a property (IDataErrorInfo), null when valid.</summary>
		public virtual string this[string columnName] => PropertyValidator.Validate(columnName);

		/// <summary>The dialog's answer: true after Ok.</summary>
		public bool? DialogResult { get; set; }

		protected virtual bool CanOk() => true;

		protected virtual void Ok()
		{
			DialogResult = true;
		}
	}

	/// <summary>Validation of a view model's properties (no rules here: every property is valid).</summary>
	public partial class PropertyValidator
	{
		public string Validate(string propertyName) => null;
	}

	/// <summary>Two lists, the items not selected and the selected ones in their order.</summary>
	public partial class SortedSelectionViewModel : ViewModelBase
	{
		public SortedSelectionViewModel(IEnumerable availableItems, IEnumerable selectedItems)
		{
			SelectedItems = new ObservableCollection<object>(selectedItems.Cast<object>());
			NotSelectedItems = new ObservableCollection<object>(availableItems.Cast<object>().Except(SelectedItems));
		}

		public string NotSelectedItemsTitle { get; set; }

		public string SelectedItemsTitle { get; set; }

		public ObservableCollection<object> NotSelectedItems { get; }

		public ObservableCollection<object> SelectedItems { get; }

		public event EventHandler SelectionChanged;

		/// <summary>Moves an item into the selection, at its end.</summary>
		public void Select(object item)
		{
			NotSelectedItems.Remove(item);
			SelectedItems.Add(item);
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}

namespace Talrovel.Common.Utilities
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public static partial class EnumExtensions
	{
		/// <summary>Each value of the enum with its description.</summary>
		public static IEnumerable<KeyValuePair<T, string>> GetAsKeyValuePairs<T>() where T : Enum
			=> Enum.GetValues(typeof(T)).Cast<T>().Select(v => new KeyValuePair<T, string>(v, v.GetDescription())).ToArray();
	}
}

namespace Talrovel.Common.UiServices.StandardDialogs
{
	public static partial class InputBoxDialogExtensions
	{
		/// <summary>A file name the user enters, null when cancelled.</summary>
		public static string GetFileName(this IInputBoxDialog inputBox, string caption, string text, string defaultValue)
			=> inputBox.GetString(caption, text, defaultValue, null);
	}
}
