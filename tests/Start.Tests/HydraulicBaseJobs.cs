using System;
using System.IO;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the hydraulic base parts (036 Erfassung, 058 Bootstrapper) through the start's loading and interpreter.</summary>
	public class HydraulicBaseJobs : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "HydraulicBaseJobs_" + Guid.NewGuid().ToString("N"));
		private readonly StringWriter _output = new StringWriter();
		private readonly StudioHost _host;

		public HydraulicBaseJobs()
		{
			Directory.CreateDirectory(_folder);
			_host = new StudioHost(_output);
			_host.LoadPlugins(Path.GetDirectoryName(typeof(StudioHost).Assembly.Location));
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\"><Line Handle=\"1\" Layer=\"DEND_TW\" Start=\"0,0,0\" End=\"5,0,0\" /></Drawing>");
			_host.OpenDrawing(fileName);
		}

		public void Dispose() => Directory.Delete(_folder, true);

		[Fact]
		public void ErfassungAndBootstrapperPluginsLoad()
		{
			Assert.Contains("Plug-in geladen: Erfassungsplugin (Talrovel.Studio.Hydraulic.Erfassung)", _output.ToString());
			Assert.Contains("Plug-in geladen: Hydraulic.Bootstrapper (Talrovel.Studio.Hydraulic.Bootstrapper.Plugin)", _output.ToString());
		}

		[Fact]
		public void ThrowExceptionIsReportedByTheInterpreter()
		{
			_host.Run(new StringReader("ThrowException\n"));

			Assert.Contains("This exception has been thrown to you by the 'ThrowExceptionCommand' command.", _output.ToString());
		}

		[Fact]
		public void HighlightIsOfferedOnlyForAPipeNetworkTrade()
		{
			// The bootstrapper registers only the heat/cooling-load trade, which has no pipe network.
			_host.Run(new StringReader("HighlightObjectsWithSectionData\n"));

			Assert.Contains("HighlightObjectsWithSectionData ist zur Zeit nicht verfügbar", _output.ToString());
		}
	}
}
