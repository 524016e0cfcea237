using System;
using System.IO;

namespace Talrovel.Studio.Tests
{
	/// <summary>
	/// A job test through the start: a folder of its own for its drawings, the host with every plug-in built beside it
	/// loaded, and what the host reports. The console's input and output are given back afterwards.
	/// </summary>
	public abstract class StartJobs : IDisposable
	{
		private readonly TextReader _stdin = Console.In;
		private readonly TextWriter _stdout = Console.Out;

		protected StartJobs()
		{
			_folder = Path.Combine(Path.GetTempPath(), GetType().Name + "_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_folder);
			_host = new StudioHost(_output);
			RegistriereVorDemLaden();
			_host.LoadPlugins(StartFolder);
		}

		protected readonly string _folder;

		protected readonly StringWriter _output = new StringWriter();

		protected readonly StudioHost _host;

		protected static string StartFolder => Path.GetDirectoryName(typeof(StudioHost).Assembly.Location);

		/// <summary>What the test registers with the host before the plug-ins load.</summary>
		protected virtual void RegistriereVorDemLaden()
		{
		}

		public virtual void Dispose()
		{
			Console.SetIn(_stdin);
			Console.SetOut(_stdout);
			Directory.Delete(_folder, true);
		}
	}
}
