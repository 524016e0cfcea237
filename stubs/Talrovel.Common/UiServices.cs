// Stand-in for the maker's Talrovel.Common.UiServices (message box and progress indicator the host offers). The
// console host's message box writes the message to the console and reads the answer to a question from the next
// input line; its progress indicator writes the work it is told about.
using System;
using System.Linq;

namespace Talrovel.Common.UiServices.MessageBox
{
	public enum StudioMessageBoxButton
	{
		OK,
		Ok = OK,
		OKCancel,
		OkCancel = OKCancel,
		YesNo,
		YesNoCancel
	}

	public enum StudioMessageBoxImage
	{
		None,
		Information,
		Asterisk = Information,
		Question,
		Warning,
		Exclamation = Warning,
		Error
	}

	public enum StudioMessageBoxResult
	{
		None,
		OK,
		Ok = OK,
		Cancel,
		Yes,
		No
	}

	public partial interface IMessageBox
	{
		StudioMessageBoxResult Show(string messageBoxText, string caption = "Hinweis", StudioMessageBoxButton button = StudioMessageBoxButton.OK,
			StudioMessageBoxImage icon = StudioMessageBoxImage.Information, StudioMessageBoxResult defaultResult = StudioMessageBoxResult.Cancel);
	}

	/// <summary>
	/// Writes the message to the console; a question with a choice takes the answer from the next line of the console's
	/// input (j/n, ok/abbrechen), a plain message or any other answer gives the default result.
	/// </summary>
	public partial class ConsoleMessageBox : IMessageBox
	{
		public StudioMessageBoxResult Show(string messageBoxText, string caption = "Hinweis", StudioMessageBoxButton button = StudioMessageBoxButton.OK,
			StudioMessageBoxImage icon = StudioMessageBoxImage.Information, StudioMessageBoxResult defaultResult = StudioMessageBoxResult.Cancel)
		{
			Console.WriteLine($"[{caption}] {messageBoxText}");
			if (button == StudioMessageBoxButton.OK)
			{
				return defaultResult;
			}
			var answers = button == StudioMessageBoxButton.OKCancel
				? new[] { ("ok", StudioMessageBoxResult.OK), ("abbrechen", StudioMessageBoxResult.Cancel) }
				: button == StudioMessageBoxButton.YesNo
					? new[] { ("j", StudioMessageBoxResult.Yes), ("n", StudioMessageBoxResult.No) }
					: new[] { ("j", StudioMessageBoxResult.Yes), ("n", StudioMessageBoxResult.No), ("abbrechen", StudioMessageBoxResult.Cancel) };
			Console.WriteLine($"({string.Join("/", answers.Select(a => a.Item1))})?");
			var line = Console.In.ReadLine()?.Trim();
			return answers.Where(a => a.Item1.Equals(line, StringComparison.OrdinalIgnoreCase)).Select(a => a.Item2).DefaultIfEmpty(defaultResult).First();
		}
	}
}

namespace Talrovel.Common.UiServices.Progress
{
	/// <summary>Writes the work it is told about to the console (members of IProgressIndicator added elsewhere are implemented here too).</summary>
	public partial class ConsoleProgressIndicator : IProgressIndicator
	{
		public int ProgressValue { get; set; }

		public void StartWork(string text, int maximum)
		{
			Console.WriteLine(text);
		}

		public IDisposable Show(string text)
		{
			Console.WriteLine(text);
			return new Done();
		}

		private sealed class Done : IDisposable
		{
			public void Dispose()
			{
			}
		}
	}
}
