using System;

namespace Talrovel.Studio
{
	/// <summary>
	/// Start: Talrovel.Studio.exe [drawing.xml] — loads the plug-ins beside it, opens the drawing and runs the command
	/// names read from standard input, one a line, until "quit".
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			var host = new StudioHost(Console.Out);
			host.LoadPlugins();
			if (args.Length > 0)
			{
				host.OpenDrawing(args[0]);
			}
			host.Run(Console.In);
			return 0;
		}
	}
}
