using System;
using System.IO;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the drinking-water simulation plug-in (039) through the start.</summary>
	[Collection("Console")]
	public class SimulationPluginJobs : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "SimulationPluginJobs_" + Guid.NewGuid().ToString("N"));
		private readonly StringWriter _output = new StringWriter();
		private readonly StudioHost _host;
		private readonly TextReader _stdin = Console.In;

		public SimulationPluginJobs()
		{
			Directory.CreateDirectory(_folder);
			_host = new StudioHost(_output);
			_host.LoadPlugins(Path.GetDirectoryName(typeof(StudioHost).Assembly.Location));
		}

		public void Dispose()
		{
			Console.SetIn(_stdin);
			Directory.Delete(_folder, true);
		}

		[Fact]
		public void TheSimulationCommandsWaitForASimulationPerspective()
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\"><Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" Berechnungsrelevant=\"true\" /><Line Handle=\"1\" Layer=\"KW\" Start=\"0,0,0\" End=\"3,0,0\" /></Drawing>");
			Assert.True(_host.OpenDrawing(fileName) != null, _output.ToString());

			_host.Run(new StringReader("StartSimulation\nLoadSimulation\n"));

			var output = _output.ToString();
			Assert.Contains("Plug-in geladen: Talrovel.Studio.Hydraulic.Simulation (Talrovel.Studio.Hydraulic.Simulation)", output);
			Assert.Contains("Befehl StartSimulation ist zur Zeit nicht verfügbar.", output);
			Assert.Contains("Befehl LoadSimulation ist zur Zeit nicht verfügbar.", output);
		}
	}
}
