using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.UiServices.StandardDialogs;

namespace Talrovel.Studio
{
	/// <summary>
	/// The host's selection dialog: writes the text and the items, numbered from 1, to standard output and takes the
	/// number of the chosen item from the next line of standard input (an empty or unknown number cancels).
	/// </summary>
	public class ConsoleSelectionDialog : ISelectionDialog
	{
		public T SelectSingle<T>(IEnumerable<T> items, string text) where T : class
		{
			var liste = items.ToList();
			Console.Out.WriteLine(text);
			for (var i = 0; i < liste.Count; i++)
			{
				Console.Out.WriteLine($"{i + 1}: {liste[i]}");
			}
			return int.TryParse(Console.In.ReadLine()?.Trim(), out var nummer) && nummer >= 1 && nummer <= liste.Count ? liste[nummer - 1] : null;
		}
	}
}
