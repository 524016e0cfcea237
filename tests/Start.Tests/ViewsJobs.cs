using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.StandardDialogs;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Material.Articles.Contract.Model;
using Talrovel.Material.Articles.Contract.Repositories;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>
	/// The commands of the hydraulic views (041) and the all-trades parts (032/033) through the start, on a drinking-water
	/// drawing with one cold-water pipe.
	/// </summary>
	public class ViewsJobs : StartJobs
	{
		private readonly LayoutManager _layoutManager = new LayoutManager();

		private const string Kaltwasserleitung =
			"<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
			+ "<Line Handle=\"1\" Layer=\"KW\" Start=\"0,0,0\" End=\"3,0,0\" />";

		protected override void RegistriereVorDemLaden()
		{
			// The layout manager of the report engine, the manufacturers of the article catalogue, the selection dialog.
			_host.UnityContainer.RegisterInstance<Talrovel.Common.Printing.UI.IPrintServiceUI>(_layoutManager);
			_host.UnityContainer.RegisterInstance<IManufacturerRepository>(new Hersteller());
			_host.UnityContainer.RegisterInstance<ISelectionDialog>(new Auswahl());
		}

		private IDwgDocument Öffne(string inhalt = Kaltwasserleitung)
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\">" + inhalt + "</Drawing>");
			var document = (IDwgDocument)_host.OpenDrawing(fileName);
			Assert.True(document != null, _output.ToString());
			return document;
		}

		private string Führe(params string[] befehle)
		{
			_host.Run(new StringReader(string.Join("\n", befehle) + "\n"));
			return _output.ToString();
		}

		private void BerechnenPerspektive() => Führe("Panel Berechnen");

		private static IBerechnungsController Controller(IDwgDocument document) =>
			document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<IBerechnungsController>();

		[Fact]
		public void EditOptionsOpensTheOptionsEditor()
		{
			Öffne();

			Assert.Contains("Befehl EditOptions ausgeführt.", Führe("EditOptions"));
		}

		[Fact]
		public void RecalculateResultsWithoutATradeDoesNotEndTheStart()
		{
			var fileName = Path.Combine(_folder, "leer.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\"></Drawing>");
			// A drawing without a layer of any trade: no trade is set up for it.
			_host.OpenDrawing(fileName);

			// What the asynchronous command throws (no selection of a trade) is reported; the start reads the next command.
			var text = Führe("RecalculateResults", "GibtEsNicht");

			Assert.Contains("Unbekannter Befehl: \"GibtEsNicht\"", text);
		}

		[Fact]
		public void PrüfeNetzwerkCapturesAndCalculatesTheNetwork()
		{
			var document = Öffne();

			Assert.Contains("Befehl PrüfeNetzwerk ausgeführt.", Führe("PrüfeNetzwerk"));
			Assert.Equal(AuslegungsStatus.Berechnet, Controller(document).AuslegungsStatus);
			Assert.Equal(new[] { "1" }, Controller(document).TryGetZuletztBerechnetesAuslegungsErgebnis().Teilstrecken.Select(t => t.TeilstreckenId));
		}

		[Fact]
		public void NetworkExplorerIsFilledWithTheCapturedNetworkAndTheResult()
		{
			var document = Öffne();
			Führe("PrüfeNetzwerk");

			// As the network explorer dialog gets it (the dialog itself is WPF).
			var explorer = document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<Talrovel.Studio.Hydraulic.AlleGewerke.ViewModels.NetworkExplorerDialogViewModel>();

			Assert.False(explorer.IstKeineAuslegungVerfügbar);
			Assert.Equal(new[] { "1" }, explorer.Teilstrecken.Select(t => t.TeilstreckenId));
			Assert.NotEmpty(explorer.Bauteile);
		}

		[Fact]
		public void LockDimensionsKeepsTheNominalSizeFixedForASection()
		{
			var document = Öffne();
			BerechnenPerspektive();
			// The size the user fixed for the section: its pipe has it (the kernel stand-in sizes no pipe).
			var teilstrecke = Controller(document).GetTeilstreckenAsync().Result.Single();
			teilstrecke.Merkmale.FestgelegteNennweite = 20;

			Assert.Contains("Befehl LockDimensions ausgeführt.", Führe("LockDimensions"));
			Assert.Equal(20, teilstrecke.Merkmale.FestgelegteNennweite);
		}

		[Fact]
		public void UnLockDimensionsFreesTheFixedNominalSizes()
		{
			var document = Öffne();
			BerechnenPerspektive();
			var teilstrecke = Controller(document).GetTeilstreckenAsync().Result.Single();
			teilstrecke.Merkmale.FestgelegteNennweite = 20;

			Assert.Contains("Befehl UnLockDimensions ausgeführt.", Führe("UnLockDimensions"));
			Assert.Null(teilstrecke.Merkmale.FestgelegteNennweite);
		}

		[Fact]
		public void ClearNetworkDropsTheCalculatedNetworkOfTheTrades()
		{
			var document = Öffne();
			var meldungen = document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<Talrovel.Common.UiServices.Messages.IMessageCollection>();
			BerechnenPerspektive();
			meldungen.Add(new Talrovel.Common.Exceptions.DitaText("Fehler"), Talrovel.Common.UiServices.Messages.MessageLevel.Error);

			// A size the user fixed; the drawing changes, so the next capture keeps it as the calculation's input.
			Controller(document).GetTeilstreckenAsync().Result.Single().Merkmale.FestgelegteNennweite = 20;
			document.CadDocument.CadObjects.Update(document.CadDocument.CadObjects.GetCadObject("1"));

			// The question is answered "ok".
			Assert.Contains("Befehl ClearNetwork ausgeführt.", Führe("ClearNetwork", "ok"));
			Assert.Empty(meldungen.Messages);
			// The sections are captured anew, without the fixed size.
			Assert.Null(Controller(document).GetTeilstreckenAsync().Result.Single().Merkmale.FestgelegteNennweite);
		}

		[Fact]
		public void NextAndPreviousFlowPathSelectTheFlowPathOfTheResult()
		{
			// A tap at the end of the pipe: its flow path runs from the pipe's open end to the tap.
			Öffne(Kaltwasserleitung + "<BlockReference Handle=\"2\" Layer=\"KW\" Block=\"TW_ZAPF\" Position=\"3,0,0\">"
				+ "<Data Name=\"SymbolId\" Value=\"TW_ZAPF\" /><Data Name=\"Connection.A1\" Value=\"3,0,0\" /></BlockReference>");
			BerechnenPerspektive();
			var ergebnis = _host.UnityContainer.Resolve<IAktivesSelectionViewModel>().ErgebnisSelectionViewModel;

			// Without a flow path selected both take the first flow path of the result; the only one stays selected.
			Assert.Contains("Befehl SelektiereNächstenFließweg ausgeführt.", Führe("SelektiereNächstenFließweg"));
			Assert.Equal(new[] { "1", "2" }, ergebnis.SelectedFließwegViewModel.Teilstrecken.Select(t => t.TeilstreckenId));
			Assert.Contains("Befehl SelektiereVorherigenFließweg ausgeführt.", Führe("SelektiereVorherigenFließweg"));
			Assert.Same(ergebnis.FließwegeViewModels.Single(), ergebnis.SelectedFließwegViewModel);
		}

		[Fact]
		public void HighlightCommandsShowTheComponentPropertyEditorFirst()
		{
			Öffne();
			BerechnenPerspektive();

			// The property editor is a WPF view: it is built when the command starts and fails here (no WPF).
			var text = Führe("HighlightSameObjects", "HighlightSameObjectsInArea", "HighlightSameSections", "HighlightSameSectionsInArea");
			foreach (var befehl in new[] { "HighlightSameObjects", "HighlightSameObjectsInArea", "HighlightSameSections", "HighlightSameSectionsInArea" })
			{
				Assert.Contains($"Befehl {befehl} abgebrochen: TypeLoadException", text);
			}
		}

		[Fact]
		public void WähleFließwegeAsksForTheFlowPaths()
		{
			Öffne();
			BerechnenPerspektive();

			// The flow-path dialog is WPF: on the console it is closed without a choice, which cancels the command.
			Assert.Contains("Befehl WähleFließwege abgebrochen.", Führe("WähleFließwege"));
		}

		[Fact]
		public void ProductDataReportsAreBuiltAndTheCoverSheetGoesToTheLayoutManager()
		{
			Öffne();

			var text = Führe("PrintProduktdatenReport", "DesignProduktdatenReport", "DesignDeckblattReportModelProdukte");

			Assert.Contains("Befehl PrintProduktdatenReport ausgeführt.", text);
			Assert.Contains("Befehl DesignProduktdatenReport ausgeführt.", text);
			Assert.Contains("Befehl DesignDeckblattReportModelProdukte ausgeführt.", text);
			Assert.IsType<Talrovel.Core.Produktdaten.Reporting.ReportModels.DeckblattReportModelProdukte>(_layoutManager.ReportModel);
		}

		[Fact]
		public void CreateAnalysisLegendDrawsTheLegendOfTheTradesRuleForTheCalculatedSectionsInThePickedFrame()
		{
			var document = Öffne(Kaltwasserleitung + "<Line Handle=\"2\" Layer=\"KW\" Start=\"3,0,0\" End=\"3,0.5,0\" />");
			Führe("RecalculateResults");

			// The rule the user picks in the analysis panel: the one of the trade's rule repository; then the frame.
			Assert.Contains("Befehl CreateAnalysisLegend ausgeführt.", Führe("Panel Analysieren", "Regel Teilstreckenlänge", "CreateAnalysisLegend", "10,10,14,13"));
			Assert.True(document.UnityContainer.Resolve<ILegendenService>().LegendeExists<Talrovel.Beschriftung.Shared.Model.AnalyseLegendeEntity>());
			// The sections of the 3 m and the 0.5 m pipe fall in two length classes.
			var texte = document.CadDocument.CadObjects.OfType<Talrovel.Core.CadApi.GraphicPrimitives.CadBlockReference>()
				.SelectMany(b => b.ReferencedBlock.GraphicObjects.OfType<Talrovel.Core.CadApi.GraphicPrimitives.CadText>()).Select(t => t.Text).ToArray();
			Assert.Contains("Teilstreckenlänge", texte);
			Assert.Contains("< 1 m: 1", texte);
			Assert.Contains("1 m bis < 5 m: 1", texte);

			// Saved and opened again, the legend keeps the scale it was drawn with.
			double Maßstab(IDwgDocument d) => d.CadDocument.CadObjects.OfType<Talrovel.Core.CadApi.GraphicPrimitives.CadBlockReference>().Single().Scale;
			var maßstab = Maßstab(document);
			Assert.NotEqual(1, maßstab);
			document.Save();
			_host.ProjectServices.CloseDocument(document);
			Assert.Equal(maßstab, Maßstab((IDwgDocument)_host.OpenDrawing(Path.Combine(_folder, "zeichnung.xml"))));
		}

		[Fact]
		public void ValidateVdiPassesAVdiFileOfAKnownManufacturer()
		{
			var programData = Directory.CreateDirectory(Path.Combine(_folder, "ProgramData")).FullName;
			var hersteller = Directory.CreateDirectory(Path.Combine(programData, "Hersteller", "acme")).FullName;
			File.WriteAllText(Path.Combine(hersteller, "HerstellerInfo.xml"), "<Hersteller><Name>acme</Name><Priorität>1</Priorität><Vdi3805Liste>"
				+ "<Vdi3805Blatt><Blattnummer>29</Blattnummer><Hersteller>ACME</Hersteller></Vdi3805Blatt></Vdi3805Liste></Hersteller>");
			var datei = Path.Combine(_folder, "rohr.vdi");
			File.WriteAllText(datei, string.Join(Environment.NewLine, "Vorlaufdatensatz;29;ACME;20240101;Rohrsysteme",
				"ProduktHauptgruppeI;1;Trinkwasser", "ProduktHauptgruppeII;1;System", "Produktelemetdaten;1;Kupferrohr;DN", "Einsatzbereiche;1",
				"QuerschnittsbezogeneRohrdaten;15;18;1;;;110;16000", "AbmessungsbezogeneRohrAnschlussdaten",
				"Anschlussdaten;1;Eingang;A;Pressen;DN;15;;;15;0", "Anschlussdaten;2;Ausgang;A;Pressen;DN;15;;;15;0",
				"SchalenbezogeneRohrdaten;0.0015", "SchichtbezogeneRohrdaten;18;1;380", "LängenbezogeneRohrdaten;5;5", "TgaNummer;29-001", "Artikelnummern;R18"));
			_host.UnityContainer.RegisterInstance<IApplicationFolders>(new Ordner(_host.UnityContainer.Resolve<IApplicationFolders>(), programData));
			var console = new StringWriter();
			var previous = Console.Out;
			Console.SetOut(TextWriter.Synchronized(console));
			try
			{
				// The validation runs on a worker thread: the host waits for its answer before it reads on.
				Führe("ValidateVdi", datei, "quit");
			}
			finally
			{
				Console.SetOut(previous);
			}
			Assert.Contains($"Der VDI-Datensatz '{datei}' hat den Test bestanden.", console.ToString());
			Assert.Contains("Befehl ValidateVdi ausgeführt.", _output.ToString());
		}

		private class Ordner : IApplicationFolders
		{
			private readonly IApplicationFolders _ordner;
			public Ordner(IApplicationFolders ordner, string programData) { _ordner = ordner; ProgramData = programData; }
			public string ApplicationDirectory => _ordner.ApplicationDirectory;
			public string ConfigDirectory => _ordner.ConfigDirectory;
			public string DemoProjectDirectory => _ordner.DemoProjectDirectory;
			public string PublicDocuments => _ordner.PublicDocuments;
			public string PrivateDocuments => _ordner.PrivateDocuments;
			public string HelpFileDirectory => _ordner.HelpFileDirectory;
			public string ProgramData { get; }
			public string ProjectConfigDirectory => _ordner.ProjectConfigDirectory;
			public string ProjectDirectory { get; set; }
			public string TempDirectory => _ordner.TempDirectory;
			public string UserConfigDirectory => _ordner.UserConfigDirectory;
			public string GlobalDirectory => ProgramData;
		}


		private class LayoutManager : Talrovel.Common.Printing.UI.IPrintServiceUI
		{
			public object ReportModel { get; private set; }
			public void VerwalteReportLayouts(object reportModel) => ReportModel = reportModel;
		}

		private class Hersteller : IManufacturerRepository
		{
			public IEnumerable<Manufacturer> GetManufacturers() => new[] { new Manufacturer { Id = "acme" } };
			public Manufacturer TryGetManufacturer(string herstellerId) => GetManufacturers().FirstOrDefault(m => m.Id == herstellerId);
		}


		private class Auswahl : ISelectionDialog
		{
			public T SelectSingle<T>(IEnumerable<T> items, string text) where T : class => items.FirstOrDefault();
		}
	}
}
