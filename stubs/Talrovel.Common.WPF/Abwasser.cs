// Stand-in for the maker's WPF helper library Talrovel.Common.WPF (outside code): the viewer that shows a dialog for a
// view model, as the waste-water views plug-in (026) registers them for its options editors.
namespace Talrovel.Common.WPF.Dialogs
{
	/// <summary>Shows the dialog of a view model.</summary>
	public partial interface IDialogViewer<TViewModel>
	{
		bool? ShowDialog(TViewModel viewModel);
	}

	/// <summary>Shows the view model in a dialog of the given type (the console host shows none: no answer).</summary>
	public partial class DialogViewer<TViewModel, TDialog> : IDialogViewer<TViewModel>
	{
		public bool? ShowDialog(TViewModel viewModel) => null;
	}
}
