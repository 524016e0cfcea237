using System;
using Talrovel.Common.UiServices.StandardDialogs;

namespace Talrovel.Studio
{
	/// <summary>
	/// The host's input box: writes the caption, the text and the value it holds to standard output and takes the value
	/// from the next line of standard input (an empty line or the end of the input cancels).
	/// </summary>
	public class ConsoleInputBox : IInputBoxDialog
	{
		public string GetString(string caption, string text, string defaultValue, string description)
		{
			Console.Out.WriteLine($"{caption}{(string.IsNullOrEmpty(text) ? "" : ": " + text)} [{defaultValue}]?");
			var line = Console.In.ReadLine()?.Trim();
			return string.IsNullOrEmpty(line) ? null : line;
		}
	}
}
