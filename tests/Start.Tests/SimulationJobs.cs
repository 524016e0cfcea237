using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Core.Upw;
using Talrovel.Core.Upw.Persistence;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the UPW export (048), the schema generator (043), the XRef wizard (053) and the simulation (039) through the start.</summary>
	[Collection("Console")]
	public class SimulationJobs : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "SimulationJobs_" + Guid.NewGuid().ToString("N"));
		private readonly StringWriter _output = new StringWriter();
		private readonly StudioHost _host;
		private readonly TextReader _stdin = Console.In;

		public SimulationJobs()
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

		private void Öffne(string inhalt)
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\">" + inhalt + "</Drawing>");
			Assert.True(_host.OpenDrawing(fileName) != null, _output.ToString());
		}

		/// <summary>Types the command and answers its file dialog with the file name.</summary>
		private void Befehl(string befehl, string antwort)
		{
			Console.SetIn(new StringReader(antwort + "\n"));
			_host.Run(new StringReader(befehl + "\n"));
		}

		[Fact]
		public void ExportUpwOldWritesTheTradesSymbolsToAUpwFile()
		{
			Öffne("<Layer Name=\"HZ_Bauteil\" Gewerk=\"Heizung\" />"
				+ "<BlockReference Handle=\"7\" Layer=\"HZ_Bauteil\" Block=\"PUMPE\" Position=\"1,2,0\"><Data Name=\"SymbolId\" Value=\"PUMPE\" /><Data Name=\"Connection.E\" Value=\"1,2,0\" /></BlockReference>"
				+ "<BlockReference Handle=\"8\" Layer=\"0\" Block=\"X\" Position=\"3,0,0\"><Data Name=\"SymbolId\" Value=\"X\" /></BlockReference>");
			var datei = Path.Combine(_folder, "export.upw");

			Befehl("ExportUpwOld", datei);

			Assert.True(File.Exists(datei), _output.ToString());
			var upw = UpwXmlSerializer.LoadUpw(datei);
			var bauteil = Assert.Single(upw.Components);
			Assert.Equal("7", bauteil.Id);
			Assert.Equal("PUMPE", bauteil.SymbolId);
			Assert.Equal("E", bauteil.Connections.Single().Id);
		}

		[Fact]
		public void ExportUpwWritesTheCalculatedSectionsToAUpwFile()
		{
			Öffne("<Layer Name=\"HZ_Rohr\" Gewerk=\"Heizung\" Rohr=\"true\" />"
				+ "<Line Handle=\"5\" Layer=\"HZ_Rohr\" Start=\"0,0,0\" End=\"5,0,0\" />");
			var datei = Path.Combine(_folder, "export.upw");

			Befehl("ExportUpw", datei);

			Assert.True(File.Exists(datei), _output.ToString());
		}

		[Fact]
		public void StartSchemaGeneratorRefusesADrawingThatIsNotEmpty()
		{
			Öffne("<Line Handle=\"1\" Layer=\"0\" Start=\"0,0,0\" End=\"5,0,0\" />");

			Befehl("StartSchemaGenerator", "");

			Assert.Contains("bereits 1 Zeichnungsobjekte enthält", _output.ToString());
		}

		[Fact]
		public void StartSchemaGeneratorRunsOnAnEmptyRiserDrawing()
		{
			// Layers only: no drawing objects.
			Öffne("<Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" /><Layer Name=\"HZ_Rohr\" Gewerk=\"Heizung\" Rohr=\"true\" />");

			Befehl("StartSchemaGenerator", "");

			Assert.DoesNotContain("StartSchemaGenerator abgebrochen", _output.ToString());
			Assert.DoesNotContain("nicht verfügbar", _output.ToString());
		}
	}
}
