// Stand-in for the maker's WPF helper library Talrovel.Common.WPF (outside code): the viewer that shows a dialog for a
// view model, as the waste-water views plug-in (026) registers them for its options editors.
using Talrovel.Common.UiServices.ViewModels;

namespace Talrovel.Common.WPF.Dialogs
{
	/// <summary>Shows the view model in a dialog of the given type (the console host shows none: no answer).</summary>
	public partial class DialogViewer<TViewModel, TDialog> : IDialogViewer<TViewModel>
	{
		public DialogViewer(TViewModel viewModel)
		{
			ViewModel = viewModel;
		}

		public TViewModel ViewModel { get; }

		public bool? ShowDialog() => null;
	}
}
