// Stand-in for the maker's Talrovel.Common: what the product-sequence editor (052) calls: the validatable view-model
// base, the input box, the progress indicator's switches, namespaces it imports.
namespace Talrovel.Common.ViewModels
{
	/// <summary>A view model with validation of its properties.</summary>
	public abstract partial class ValidatableViewModel : ViewModelBase
	{
	}
}

namespace Talrovel.Common.UiServices.StandardDialogs
{
	/// <summary>Asks the user for a text.</summary>
	public partial interface IInputBoxDialog
	{
		/// <summary>The entered text, null when cancelled.</summary>
		string GetString(string caption, string text, string defaultValue, string description);
	}
}

namespace Talrovel.Common.UiServices.Progress
{
	public partial interface IProgressIndicator
	{
		bool IsIndeterminate { get; set; }

		int ProgressMaximum { get; set; }

		bool IsCanceled { get; }

		bool IsCancelButtonEnabled { get; set; }
	}

	public partial class ConsoleProgressIndicator
	{
		public bool IsIndeterminate { get; set; }

		public int ProgressMaximum { get; set; }

		public bool IsCanceled { get; set; }

		public bool IsCancelButtonEnabled { get; set; }
	}
}

namespace Talrovel.Common.DomainTypes.Physics { internal static class ProduktFolgenEditorNamespaceAnchor { } }
namespace Talrovel.Common.Configurations { internal static class ProduktFolgenEditorNamespaceAnchor { } }
