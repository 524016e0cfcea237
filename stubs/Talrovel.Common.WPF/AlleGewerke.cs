// Stand-in for the maker's WPF helper library Talrovel.Common.WPF: the single-file open of the file dialog
// (ValidateVdi, 033), answered by the dialog's open.
namespace Talrovel.Common.WPF.Dialogs
{
	public static partial class TalrovelFileDialogExtensions
	{
		public static bool? ShowOpenFileDialog(this ITalrovelFileDialog dialog) => dialog.ShowOpenFilesDialog();
	}
}
