// Stand-in for WPF's PresentationFramework under Mono: the dialog base whose ShowDialog compiled callers name, and the
// file dialog setting the UPW export (048) makes.
namespace Microsoft.Win32
{
	public abstract partial class CommonDialog
	{
		public bool? ShowDialog() => ((FileDialog)this).ShowDialog();
	}

	public abstract partial class FileDialog
	{
		public bool AddExtension { get; set; }
	}
}
