using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungsarten;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Core.PinkPersistence.Utils;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Hydraulic.Converter.Model;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>
	/// Jobs of the hydraulic base parts (034-038, 051, 056, 058) through the start's loading and interpreter. The
	/// drawing has the layers of the three pipe-network trades; the trades' bootstrappers (026, 031, 047, built on 034)
	/// make their containers when it opens and load their options through 037. Drinking water is the active trade.
	/// </summary>
	public class HydraulicBaseJobs : StartJobs
	{
		private readonly string _drawing;

		public HydraulicBaseJobs()
		{
			_drawing = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(_drawing, "<Drawing Type=\"Strangschema\"><Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" />" +
				"<Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" /><Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" />" +
				"<Line Handle=\"1\" Layer=\"KW\" Start=\"0,0,0\" End=\"5,0,0\" /><Line Handle=\"A1\" Layer=\"VL\" Start=\"0,0,0\" End=\"4,0,0\" />" +
				"<Line Handle=\"S1\" Layer=\"SW\" Start=\"0,0,0\" End=\"3,0,0\" /></Drawing>");
			// A parts file of version 2.0 beside the drawing, and drinking-water options (with a usage type) stored in its
			// project archive. The manufacturer is the one ProgramData beside the start knows.
			File.WriteAllText(_drawing + ".partsXml", "");
			var optionen = new TrinkwasserOptionen { HerstellerId = "telviro" };
			optionen.Nutzungsarten.Add(new Nutzungsart { Id = "NA1", Name = "Wohnen" });
			using (var archive = PinkArchiv.Open(Path.ChangeExtension(_drawing, ".dpa")))
			{
				new PinkExportUtils(Path.Combine(StartFolder, "Persistence")).SaveObjectToFile(optionen, "TrinkwasserOptions", archive, "TrinkwasserOptions");
				archive.Save();
			}
			Document = (IDwgDocument)_host.OpenDrawing(_drawing) ?? (IDwgDocument)ActiveDocumentEventAggregator.ActiveDocument;
		}

		private IDwgDocument Document { get; }

		private string Run(string input)
		{
			_host.Run(new StringReader(input));
			return _output.ToString();
		}

		[Theory]
		[InlineData("Talrovel.Studio.Hydraulic.Converter", "Talrovel.Studio.Hydraulic.Converter")]
		[InlineData("Erfassungsplugin", "Talrovel.Studio.Hydraulic.Erfassung")]
		[InlineData("Talrovel.Studio.Hydraulic.Persistence", "Talrovel.Studio.Hydraulic.Persistence.Plugin")]
		[InlineData("Talrovel.Studio.PCVisit.Plugin", "Talrovel.Studio.PCVisit")]
		[InlineData("Talrovel.Studio.Bauteile", "Talrovel.Studio.Bauteile")]
		[InlineData("Hydraulic.Bootstrapper", "Talrovel.Studio.Hydraulic.Bootstrapper.Plugin")]
		public void PluginLoadsFromTheStart(string id, string assemblyName)
		{
			Assert.Contains($"Plug-in geladen: {id} ({assemblyName})", _output.ToString());
		}

		[Fact]
		public void DrawingOpenLoadsTheTradesOptionsFromTheArchive()
		{
			var trinkwasser = (TrinkwasserOptionen)Document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<IHydraulicOptionen>();
			Assert.Equal(new[] { "NA1" }, trinkwasser.Nutzungsarten.Select(n => n.Id));
			// No heating options are stored: the defaults are those of the manufacturer older drawings had.
			Assert.Equal("telviro", Document.GetGewerkContainer(HeizungsGewerk.Gewerk).Resolve<IHydraulicOptionen>().HerstellerId);
		}

		[Fact]
		public void SavingTheCalculatedDrawingStoresItsArchiveWhoseTradeOptionsAndResultsComeBackOnOpening()
		{
			// A waste-water option changed as its editor does, each trade calculated, the drawing saved as the parts list asks.
			var abwasser = (AbwasserOptionen)Document.GetGewerkContainer(AbwasserGewerk.Gewerk).Resolve<IHydraulicOptionen>();
			abwasser.LoadObject<AbwasserDimensionierungsOptionen>().NutzungsArtenFaktor = new Verhältnis(0.7);
			var output = Run("Gewerk Heizung\nRecalculateResults\nGewerk Trinkwasser\nRecalculateResults\nGewerk Abwasser\nRecalculateResults\nPrintPartsList\nj\n");
			_host.ProjectServices.CloseDocument(Document);

			var document = (IDwgDocument)_host.OpenDrawing(_drawing);

			Assert.DoesNotContain("ErgebnisKonnteNichtGespeichertWerden", output);
			Assert.Equal("Abwasser", document.UnityContainer.Resolve<HaustechnikToolBarViewModel2>().SelectedGewerk.Id);
			abwasser = (AbwasserOptionen)document.GetGewerkContainer(AbwasserGewerk.Gewerk).Resolve<IHydraulicOptionen>();
			Assert.Equal(0.7, abwasser.LoadObject<AbwasserDimensionierungsOptionen>().NutzungsArtenFaktor.Wert);
			var ergebnisse = new IGewerk[] { TrinkwasserGewerk.Gewerk, HeizungsGewerk.Gewerk, AbwasserGewerk.Gewerk }
				.Select(g => document.GetGewerkContainer(g).Resolve<IBerechnungsControllerExtensions>().TryGetZuletztBerechnetesAuslegungsErgebnis());
			Assert.Equal(new[] { "1", "A1", "S1" }, ergebnisse.Select(e => e.Teilstrecken.Single().TeilstreckenId));
		}

		[Fact]
		public void ConvertDrawingDeletesTheOldPartsFile()
		{
			// The converter plug-in queues the command when a drawing has opened; typed, it runs the same way.
			Assert.Contains("Befehl ConvertDrawing ausgeführt.", Run("ConvertDrawing\n"));
			Assert.False(File.Exists(_drawing + ".partsXml"));
		}

		/// <summary>
		/// The drinking-water network an older version stored in the project archive, as ConvertDrawing's converter loads it:
		/// a component whose connection carries a medium that its node leaves unknown.
		/// </summary>
		[Fact]
		public void ConvertDrawingsNetworkImportGivesAStoredComponentTheMediumOfItsConnection()
		{
			var model = new NetworkPersistenceModel();
			model.Knoten.Add(new PersistierterKnoten { NodeId = "K1", Position = new System.Windows.Media.Media3D.Point3D(0, 0, 0), Medium = Medium.Unbekannt });
			var bauteil = new PersistiertesBauteil { Id = "B1", BauteilSymbolId = "ALT", DisplayName = "Bauteil" };
			bauteil.Verbindungen.Add(new PersistierteVerbindung { AnschlussId = "A1", NodeId = "K1", Medium = Medium.Kaltwasser });
			model.Bauteile.Add(bauteil);
			new PinkExportUtils(Path.Combine(StartFolder, "Persistence")).SaveObjectToFile(model, "Trinkwasser", Document.Archive, "NetworkModel");
			var container = Document.GetGewerkContainer(TrinkwasserGewerk.Gewerk);
			var importer = container.Resolve(typeof(NetworkPersistenceModel).Assembly.GetType("Talrovel.Studio.Hydraulic.Converter.Services.NetworkImporter", true));
			var netzwerk = container.Resolve<INetzwerkErfassungsController>().Netzwerk;

			importer.GetType().GetMethod("LadeNetzwerk").Invoke(importer, new object[] { Document.Archive, netzwerk, TrinkwasserGewerk.Gewerk, null });

			Assert.Equal(Medium.Kaltwasser, netzwerk.Bauteile.Single(b => b.ObjectId == "B1").Anschlüsse.Single().Medium);
		}

		[Fact]
		public void ThrowExceptionIsReportedByTheInterpreter()
		{
			Assert.Contains("This exception has been thrown to you by the 'ThrowExceptionCommand' command.", Run("ThrowException\n"));
		}

		[Theory]
		[InlineData("HighlightObjectsWithSectionData")]
		[InlineData("WriteEntityData")]
		[InlineData("UpdateConnections")]
		[InlineData("UpdateTo30")]
		public void CommandRunsOnTheOpenDrawing(string command)
		{
			Assert.Contains($"Befehl {command} ausgeführt.", Run(command + "\n"));
		}

		/// <summary>
		/// A size the user fixed for a section (as the property editor sets it) is written into the drawing by
		/// WriteEntityData, which leaves the result; saved and opened again, the drawing's section data are taken over
		/// by the capture of the sections the trade's kernel makes.
		/// </summary>
		[Theory]
		[InlineData("Trinkwasser", "1")]
		[InlineData("Heizung", "A1")]
		[InlineData("Abwasser", "S1")]
		public void SectionDataWrittenIntoTheDrawingAreTakenOverWhenItIsOpenedAgain(string gewerk, string handle)
		{
			IBerechnungsController Controller(IDwgDocument document) =>
				document.GetGewerkContainer(Talrovel.Core.Hydraulic.Services.GewerkModel.Gewerk.Gewerke.Single(g => g.Id == gewerk)).Resolve<IBerechnungsController>();
			Run($"Gewerk {gewerk}\nRecalculateResults\n");
			Controller(Document).GetZuletztErfassteTeilstrecken().Single(t => t.TeilstreckenId == handle).Merkmale.FestgelegteNennweite = 25;

			Run("WriteEntityData\n");
			Assert.Equal(AuslegungsStatus.Berechnet, Controller(Document).AuslegungsStatus);
			Document.Save();
			_host.ProjectServices.CloseDocument(Document);
			// Opened without its project archive (whose stored network would come back), so the sections are captured anew.
			File.Delete(Path.ChangeExtension(_drawing, ".dpa"));
			var document = (IDwgDocument)_host.OpenDrawing(_drawing);
			Run($"Gewerk {gewerk}\nRecalculateResults\n");

			Assert.Equal(25, Controller(document).GetZuletztErfassteTeilstrecken().Single(t => t.TeilstreckenId == handle).Merkmale.FestgelegteNennweite);
		}

		[Fact]
		public void UpdateConnectionsRenamesTheConnectionsOfAnOldRadiatorKeptInTheSavedDrawing()
		{
			var datei = Path.Combine(_folder, "heizung.xml");
			File.WriteAllText(datei, "<Drawing Type=\"Strangschema\"><BlockReference Handle=\"H1\" Layer=\"VL\" Block=\"HK\" Position=\"5,0,0\">"
				+ "<Data Name=\"SymbolId\" Value=\"VENTILHEIZKOERPER\" /><Data Name=\"OriginalSymbolId\" Value=\"VENTILHEIZKOERPER\" /><Data Name=\"HeizflaechenTyp\" Value=\"Heizkoerper\" />"
				+ "<Data Name=\"Connection.Vor\" Value=\"5,0,0;VL;InToOutOfNetwork\" /><Data Name=\"Connection.Rueckl\" Value=\"5,1,0;RL;OutOfNetworkToIn\" /></BlockReference></Drawing>");
			var document = (IDwgDocument)_host.OpenDrawing(datei);

			Assert.Contains("Befehl UpdateConnections ausgeführt.", Run("UpdateConnections\n"));
			document.Save();

			var daten = XElement.Load(datei).Element("BlockReference").Elements("Data").Select(d => (string)d.Attribute("Name") + "=" + (string)d.Attribute("Value")).ToArray();
			Assert.Equal(new[] { "Connection.Vorlauf=5,0,0;VL;InToOutOfNetwork", "Connection.Rücklauf=5,1,0;RL;OutOfNetworkToIn" }, daten.Where(d => d.StartsWith("Connection.")));
		}

		[Fact]
		public void SaveNetworkXmlWritesTheCalculatedNetworkWithItsSectionsThatLoadNetworkXmlReadsBack()
		{
			var file = Path.Combine(_folder, "netz.network");

			var output = Run("RecalculateResults\nSaveNetworkXml\n" + file + "\nLoadNetworkXml\n" + file + "\n");

			// The kernel's section of the pipe is stored by its id, under which the load makes it the calculation's input.
			Assert.Contains(XElement.Load(file).Elements("Teilstrecke").Descendants(), e => e.Name.LocalName.Contains("TeilstreckenId") && e.Value == "1");
			Assert.Contains("Befehl LoadNetworkXml ausgeführt.", output);
		}

		[Fact]
		public void LoadNetworkXmlPutsTheFilesComponentsIntoTheActiveTradesNetwork()
		{
			var file = Path.Combine(_folder, "netz.network");
			File.WriteAllText(file, "<Network><Node Id=\"N1\" X=\"0\" Y=\"0\" Z=\"0\" Medium=\"Trinkwasser\" />" +
				"<Bauteil Id=\"99\" SymbolId=\"TW_ZAPF\" DisplayName=\"Zapfstelle\"><Anschluss Name=\"A1\" Medium=\"Trinkwasser\" Node=\"N1\" /></Bauteil></Network>");

			Run("LoadNetworkXml\n" + file + "\n");

			var netzwerk = Document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<INetzwerkErfassungsController>().Netzwerk;
			Assert.Contains(netzwerk.Bauteile, b => b.ObjectId == "99" && b.Anschlüsse.Single().Node.NodeId == "N1");
		}

		[Fact]
		public void SaveObjectGraphCommandWritesTheResultAsGraphViz()
		{
			var file = Path.Combine(_folder, "graph.dot");

			Run("SaveObjectGraphCommand\n" + file + "\n");

			Assert.StartsWith("digraph ErgebnisModel {", File.ReadAllText(file));
		}

		[Fact]
		public void SaveManufacturerOptionsWritesTheActiveTradesOptionsToTheDesktop()
		{
			var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			var madeDesktop = !Directory.Exists(desktop);
			Directory.CreateDirectory(desktop);
			var file = Path.Combine(desktop, "telviro-TrinkwasserOptions.xml");
			try
			{
				Run("SaveManufacturerOptions\n");

				Assert.Contains("telviro", File.ReadAllText(file));
			}
			finally
			{
				File.Delete(file);
				if (madeDesktop) Directory.Delete(desktop, true);
			}
		}

		[Fact]
		public void CheckSymbolMappingsWritesItsResultToTheDesktop()
		{
			var desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			var madeDesktop = !Directory.Exists(desktop);
			Directory.CreateDirectory(desktop);
			var result = Path.Combine(desktop, "CheckSymbolMappingsResult.txt");
			try
			{
				Run("CheckSymbolMappingsCommand\n");

				// Each drinking-water symbol of the symbol library has its component in the repository: none is listed.
				Assert.Equal(new[] { "Fehlende SymbolMappings:", "", "", "Fehlende Produktfolgen:", "" }, File.ReadAllLines(result));
			}
			finally
			{
				File.Delete(result);
				if (madeDesktop) Directory.Delete(desktop, true);
			}
		}

		[Fact]
		public void ClearFavouritesEmptiesTheStoredFavourites()
		{
			var file = Path.Combine(_host.UnityContainer.Resolve<IApplicationFolders>().UserConfigDirectory, "BauteilFavoriten.txt");
			var before = File.Exists(file) ? File.ReadAllLines(file) : null;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, new[] { "TW_ZAPF" });
			try
			{
				Assert.Contains("Befehl ClearFavourites ausgeführt.", Run("ClearFavourites\n"));
				Assert.Empty(File.ReadAllLines(file));
			}
			finally
			{
				if (before == null) File.Delete(file); else File.WriteAllLines(file, before);
			}
		}

		/// <summary>
		/// The maps are built from every type of every loaded Talrovel assembly. Under Mono the types of the WPF parts do
		/// not load, so the start runs as its own process in a folder without the assemblies whose types cannot load.
		/// </summary>
		[Fact]
		public void CreatePersistenceMapsWritesAMapPerStoredModel()
		{
			var startFolder = Path.Combine(_folder, "start");
			Directory.CreateDirectory(startFolder);
			foreach (var file in FilesWhoseTypesLoad(StartFolder))
			{
				File.Copy(file, Path.Combine(startFolder, Path.GetFileName(file)));
			}

			var output = RunStart(startFolder, "CreatePersistenceMaps\nquit\n");

			Assert.Contains("Befehl CreatePersistenceMaps ausgeführt.", output);
			var maps = Path.Combine(startFolder, "Persistence");
			Assert.Equal(new[] { "AbwasserOptions", "ErgebnisModel", "HeizungsOptions", "NetworkModel", "TrinkwasserOptions" },
				Directory.GetFiles(maps, "*.pinkmap").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n));
			var networkModel = File.ReadAllText(Path.Combine(maps, "NetworkModel.pinkmap"));
			Assert.Contains("version=\"0.0.3101\"", networkModel);
			Assert.Contains("Talrovel.Studio.Hydraulic.Converter.Model.PersistierterKnoten", networkModel);
			Assert.Contains("Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels.TrinkwasserOptionen", File.ReadAllText(Path.Combine(maps, "TrinkwasserOptions.pinkmap")));
		}

		/// <summary>The files of the folder without the Talrovel assemblies whose types do not load here, nor those that reference one of them.</summary>
		private static string[] FilesWhoseTypesLoad(string folder)
		{
			var talrovel = Directory.GetFiles(folder, "Talrovel*.*").Where(f => f.EndsWith(".dll") || f.EndsWith(".exe"))
				.ToDictionary(f => Path.GetFileNameWithoutExtension(f), f => f);
			var kept = new HashSet<string>(talrovel.Keys.Where(name => name == "Talrovel.Studio" || TypesLoad(talrovel[name])));
			bool removed;
			do
			{
				removed = false;
				foreach (var name in kept.ToArray())
				{
					var references = Assembly.LoadFrom(talrovel[name]).GetReferencedAssemblies().Select(r => r.Name);
					if (references.Any(r => talrovel.ContainsKey(r) && !kept.Contains(r)))
					{
						kept.Remove(name);
						removed = true;
					}
				}
			}
			while (removed);
			return Directory.GetFiles(folder).Where(f => !talrovel.ContainsValue(f) || kept.Contains(Path.GetFileNameWithoutExtension(f))).ToArray();
		}

		private static bool TypesLoad(string assemblyFile)
		{
			try
			{
				foreach (var type in Assembly.LoadFrom(assemblyFile).GetTypes())
				{
					typeof(Exception).IsAssignableFrom(type);
				}
				return true;
			}
			catch (Exception e) when (e is ReflectionTypeLoadException || e is TypeLoadException || e is FileNotFoundException || e is BadImageFormatException)
			{
				return false;
			}
		}

		private static string RunStart(string folder, string input)
		{
			var exe = Path.Combine(folder, "Talrovel.Studio.exe");
			var mono = Type.GetType("Mono.Runtime") != null;
			var info = new ProcessStartInfo(mono ? "mono" : exe, mono ? $"\"{exe}\"" : "")
			{
				WorkingDirectory = folder,
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
			};
			using (var process = Process.Start(info))
			{
				process.StandardInput.Write(input);
				process.StandardInput.Close();
				var output = process.StandardOutput.ReadToEnd();
				Assert.True(process.WaitForExit(120000), "Der Start hat nicht beendet.");
				return output;
			}
		}
	}
}
