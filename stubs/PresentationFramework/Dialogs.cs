// Stand-in for WPF's PresentationFramework under Mono, which has none: the file dialogs and the message box that
// hidden commands open in the console host. A file dialog writes its title to standard output and takes the file
// name from the next line of standard input (an empty line or the end of the input cancels); the message box writes
// its text to standard output. Nothing else of WPF works through it.
using System;

namespace Microsoft.Win32
{
	public abstract partial class FileDialog : CommonDialog
	{
		public string FileName { get; set; } = string.Empty;

		public string Title { get; set; }

		public string Filter { get; set; }

		public string InitialDirectory { get; set; }

		public string DefaultExt { get; set; }

		public bool? ShowDialog()
		{
			Console.Out.WriteLine($"{Title}: Dateiname ({Filter})?");
			var line = Console.In.ReadLine()?.Trim();
			if (string.IsNullOrEmpty(line))
			{
				return false;
			}
			FileName = line;
			return true;
		}
	}

	public partial class OpenFileDialog : FileDialog
	{
	}

	public partial class SaveFileDialog : FileDialog
	{
	}
}

namespace System.Windows
{
	public enum MessageBoxResult
	{
		None = 0,
		OK = 1,
		Cancel = 2,
		Yes = 6,
		No = 7
	}

	public static partial class MessageBox
	{
		public static MessageBoxResult Show(string messageBoxText)
		{
			Console.Out.WriteLine(messageBoxText);
			return MessageBoxResult.OK;
		}
	}
}
