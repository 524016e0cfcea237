using System;
using Talrovel.Common.WPF.Dialogs;

namespace Talrovel.Studio
{
	/// <summary>
	/// The host's file dialog: writes its title to standard output and takes the file name from the next line of
	/// standard input (an empty line or the end of the input cancels).
	/// </summary>
	public class ConsoleFileDialog : ITalrovelFileDialog
	{
		public string DefaultExt { get; set; }
		public string FileName { get; set; }
		public string[] FileNames => FileName == null ? new string[0] : new[] { FileName };
		public string Title { get; set; }
		public string InitialDirectory { get; set; }
		public string Filter { get; set; }

		public bool? ShowOpenFilesDialog() => Ask();

		public bool? ShowSaveFileDialog() => Ask();

		private bool? Ask()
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
}
