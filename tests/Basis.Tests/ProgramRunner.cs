using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>Runs a console program's Main in this process and returns what it printed.</summary>
static class ProgramRunner
{
	public static string Run(string assemblyName, params string[] args) => Run(assemblyName, null, args);

	/// <summary>Each window the program opens is recorded by its title and closed.</summary>
	public static string Run(string assemblyName, List<string> windows, params string[] args)
	{
		var main = Assembly.Load(assemblyName).EntryPoint;
		var output = new StringWriter();
		var before = Console.Out;
		EventHandler closeWindows = (s, e) =>
		{
			foreach (var form in Application.OpenForms.Cast<Form>().ToList())
			{
				windows.Add(form.Text);
				form.Close();
			}
		};
		if (windows != null)
			Application.Idle += closeWindows;
		Console.SetOut(output);
		try
		{
			main.Invoke(null, new object[] { args });
		}
		finally
		{
			Console.SetOut(before);
			if (windows != null)
				Application.Idle -= closeWindows;
		}
		return output.ToString();
	}
}
