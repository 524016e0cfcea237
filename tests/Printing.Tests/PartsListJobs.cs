/*
 * Starts a studio host on a temp program-data folder, loads the hydraulic bootstrapper and the
 * parts-list plug-ins, opens a one-line drawing, and then checks commands, updaters and generators
 * the plug-ins register. The constructor merges the program data shipped beside the host assembly
 * into the folder Stücklisten prepared, and sets the program-data environment variable only while
 * the host starts and the drawing opens. Prüfe runs a command non-interactively with a stub file
 * dialog and reads back its collected messages through reflection. Trade containers must exist
 * before RegisterDocumentServices is called so the plug-ins can register into them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Products;
using Talrovel.Studio;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Partslist.Glue;
using Talrovel.Core.Partslist.Generator;
using Xunit;

namespace Printing.Tests
{
	/// <summary>The parts-list commands and plug-ins as the start loads them, on an open drawing.</summary>
	public class PartsListJobs
	{
		/// <summary>
		/// Open dialogs always confirm with the preset FileNames; save dialogs always cancel.
		/// </summary>
		private class DateiDialog : ITalrovelFileDialog
		{
			public string DefaultExt { get; set; }
			public string Title { get; set; }
			public string InitialDirectory { get; set; }
			public string Filter { get; set; }
			public string FileName { get; set; }
			public string[] FileNames { get; set; } = new string[0];
			public bool? ShowOpenFilesDialog() => true;
			public bool? ShowSaveFileDialog() => false;
		}

		/// <summary>
		/// Captures the host's log, which the tests search for plug-in load lines.
		/// </summary>
		private readonly StringWriter _output = new StringWriter();
		private readonly Stücklisten _s = new Stücklisten();
		private readonly StudioHost _host;
		private readonly IDocument _zeichnung;

		public PartsListJobs()
		{
			// The program data the start ships (beside it), plus the manufacturer catalogue of these tests.
			var programData = Path.Combine(Path.GetDirectoryName(typeof(StudioHost).Assembly.Location), "ProgramData");
			foreach (var datei in Directory.GetFiles(programData, "*", SearchOption.AllDirectories))
			{
				// The path relative to the shipped folder is the part after its length plus one
				// separator.
				var ziel = Path.Combine(_s.ProgramData, datei.Substring(programData.Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(ziel));
				// Files already written by Stücklisten, such as the test catalogue, are not
				// overwritten.
				if (!File.Exists(ziel)) File.Copy(datei, ziel);
			}
			// Process-wide; it is cleared again once the drawing is open.
			Environment.SetEnvironmentVariable("TALROVEL_PROGRAMDATA", _s.ProgramData);
			_host = new StudioHost(_output);
			// The hydraulic bootstrapper (product data, trades) and the parts-list plug-ins, the way the start loads
			// the plug-ins of its folder; the other plug-ins beside it are left out.
			var pluginService = (Talrovel.Studio.Engine.PluginModel.PluginService)_host.PluginService;
			foreach (var assembly in new[] { "Talrovel.Studio.Hydraulic.Bootstrapper.Plugin", "Talrovel.Studio.Classic.Partslist", "Talrovel.Studio.Heizung.Partslist", "Talrovel.Studio.Trinkwasser.Partslist", "Talrovel.Studio.Abwasser.Partslist" })
			{
				// Only these assemblies are loaded, so only their commands and services are
				// registered.
				pluginService.LoadPlugins(Assembly.Load(assembly));
			}
			// One line on a drinking-water layer is enough for the drawing to open.
			File.WriteAllText(_s.Zeichnung, "<Drawing Type=\"Strangschema\"><Line Handle=\"1\" Layer=\"DEND_TW\" Start=\"0,0,0\" End=\"5,0,0\" /></Drawing>");
			_zeichnung = _host.OpenDrawing(_s.Zeichnung);
			Environment.SetEnvironmentVariable("TALROVEL_PROGRAMDATA", null);
		}

		private string[] Prüfe<TCommand>(params string[] dateien) where TCommand : StudioCommand
		{
			var dialog = new DateiDialog { FileNames = dateien };
			// Each call registers a new dialog instance, replacing the one of any earlier call.
			_host.UnityContainer.RegisterInstance<ITalrovelFileDialog>(dialog);
			var befehl = (StudioCommand)_zeichnung.UnityContainer.Resolve(typeof(TCommand));
			// The command reads its rule files from the dialog, so confirming must succeed before
			// execution.
			Assert.True(befehl.GetUserInput());
			befehl.ExecuteNonInteractive();
			// ShowResults shows the messages in WPF's message box, which Mono lacks.
			return ((System.Collections.Generic.IEnumerable<string>)typeof(TCommand).GetField("Messages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(befehl)).ToArray();
		}

		[Fact]
		public void Parts_list_plugins_load_and_register_their_commands()
		{
			Assert.Contains("Plug-in geladen: ClassicPartslistPlugin (Talrovel.Studio.Classic.Partslist)", _output.ToString());
			Assert.Contains("Plug-in geladen: HeizungPartslistPlugin (Talrovel.Studio.Heizung.Partslist)", _output.ToString());
			Assert.Contains("Plug-in geladen: TrinkwasserPartslistPlugin (Talrovel.Studio.Trinkwasser.Partslist)", _output.ToString());
			Assert.Contains("Plug-in geladen: AbwasserPartslistPlugin (Talrovel.Studio.Abwasser.Partslist)", _output.ToString());
			// The log is the failure message, showing why the drawing did not open.
			Assert.True(_zeichnung != null, _output.ToString());
			foreach (var name in new[] { "PrintPartsList", "ValidateAccessoriesRules", "ValidateSetRules", "UpdateDatanormPrices", "EditGliederungCommand" })
			{
				Assert.Contains(name, _host.CommandInterpreter.CommandNames);
			}
		}

		[Fact]
		public void Classic_plugin_gives_the_heat_load_trade_its_parts_list_updater()
		{
			// Reuses the heat-load container if opening the drawing already created one.
			var heizlast = _zeichnung.TryGetGewerkContainer(Gewerk.HeizUndKühlLast) ?? _zeichnung.CreateAndRegisterGewerkContainer(Gewerk.HeizUndKühlLast);
			_host.PluginService.RegisterDocumentServices(_zeichnung, ".xml");
			var updater = heizlast.Resolve<IPartsListUpdater>();

			Assert.Equal("AlteGewerkePartsListUpdater", updater.GetType().Name);
			// No parts-list file exists until the drawing-level list is written next with a null
			// trade.
			Assert.False(updater.ExistsPartsListFile);
			_s.SchreibeZeichnungsListe(null, Stücklisten.Stück("ROHR", 1, "HeizUndKühlLast", "h1"));
			Assert.True(updater.ExistsPartsListFile);
		}

		[Fact]
		public void ValidateAccessoriesRules_reports_the_faults_of_the_chosen_rule_files()
		{
			// Rule A names manufacturer xyz in its condition and a missing accessory FEHLT; rule B
			// in the second file refers only to catalogue articles.
			var regeln = _s.Schreibe("r.accessories", Stücklisten.Regel("A", "VENTIL", "FEHLT", hersteller: "<condition field='manufacturer'><value>xyz</value></condition>"));

			var meldungen = Prüfe<Talrovel.Studio.Partslist.Commands.Hidden.ValidateAccessoriesRulesCommand>(regeln, _s.Schreibe("g.accessories", Stücklisten.Regel("B", "VENTIL", "GRIFF")));

			// Only the file with faults gets a header line; the second file adds nothing.
			Assert.Equal(new[]
			{
				"r.accessories -->",
				"Regel 'A': Fehler in den articles. Der DatanormLink 'geb-FEHLT' existiert nicht.",
				"Regel 'A': Fehler in den conditions. Der DatanormLink 'xyz-VENTIL' existiert nicht.",
				"Regel 'A': Fehler in den conditions. Der manufacturer 'xyz' ist unbekannt.",
			}, meldungen);
		}

		[Fact]
		public void ValidateSetRules_reports_sets_whose_articles_are_missing()
		{
			var meldungen = Prüfe<Talrovel.Studio.Partslist.Commands.Hidden.ValidateSetRulesCommand>(_s.Schreibe("v.productSet", Stücklisten.ProduktSets));

			Assert.Equal("v.productSet -->", meldungen[0]);
			// The file header and two further messages are expected.
			Assert.Equal(3, meldungen.Length);
		}

		/// <summary>
		/// Finds no article for any link.
		/// </summary>
		private class Materialien : Talrovel.Core.Material.Contracts.IMaterialRepository
		{
			public Talrovel.Material.Articles.Contract.IArticle TryGetArticle(Talrovel.Material.Articles.Contract.Model.ArticleLink articleLink) => null;
		}

		/// <summary>
		/// Every trade container gets waste-water options as its active product series, product
		/// data filtered by the trade id, and the empty material repository.
		/// </summary>
		private IUnityContainer GewerkContainer(Gewerk gewerk)
		{
			var container = _zeichnung.CreateAndRegisterGewerkContainer(gewerk);
			var optionen = new Talrovel.Core.Hydraulic.Abwasser.Optionen.AbwasserOptionen();
			container.RegisterInstance<Talrovel.Core.Produktfolgen.Contracts.IAktiveProduktfolgenRepository>(optionen);
			container.RegisterInstance<IProductData>(new Talrovel.Core.Products.Filter.FilteredProductData(_host.UnityContainer.Resolve<IUnfilteredProductData>(), default, null, gewerk.Id, () => optionen));
			container.RegisterInstance<Talrovel.Core.Material.Contracts.IMaterialRepository>(new Materialien());
			return container;
		}

		[Fact]
		public void Trade_plugins_register_their_parts_list_generators_and_updater_in_the_trade_containers()
		{
			var heizung = GewerkContainer(Gewerk.Heizung);
			var abwasser = GewerkContainer(Gewerk.Abwasser);
			// Registered after both containers exist so the plug-ins fill them.
			_host.PluginService.RegisterDocumentServices(_zeichnung, ".xml");

			Assert.Equal(new[] { "GewerkStücklistenGenerator" }, heizung.ResolveAll<IGewerkStücklistenGenerator>().Select(g => g.GetType().Name));
			// Checked by registration only, without resolving the updater.
			Assert.Equal("GewerkPartsListUpdater", heizung.Registrations.Single(r => r.RegisteredType == typeof(IPartsListUpdater)).MappedToType.Name);
			// The completion service is registered under its type's full name beside the trade's
			// main generator, two in all.
			var completion = (GewerkStücklistenCompletionService)abwasser.Resolve<IGewerkStücklistenGenerator>(typeof(GewerkStücklistenCompletionService).ToString());
			Assert.Equal(2, abwasser.ResolveAll<IGewerkStücklistenGenerator>().Count());

			// A drawing without the drinking-water trade: the waste-water completion gets no sanitary product data.
			var abhängigkeiten = completion.GetDependencies();
			Assert.NotNull(abhängigkeiten.MaterialProductData);
			// No drinking-water container exists, so no sanitary product data is found.
			Assert.Null(abhängigkeiten.HaustechnikProductData);
		}
	}
}
