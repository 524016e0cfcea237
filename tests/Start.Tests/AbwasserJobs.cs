/*
 * Drives the waste-water trade end to end through the application host. Each test writes a riser
 * scheme as XML, opens it and selects the trade by command. It then runs commands, or resolves
 * services from the drawing's trade container. The checks cover network capture, calculation
 * status, quickfixes that edit the drawing, reports and where tool views belong. The host, its
 * output writer and the working folder come from the StartJobs base.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Common.Exceptions;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.KomplexeBauteile;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Abwasser.Exceptions;
using Talrovel.Core.Hydraulic.Abwasser.Model;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Reporting.WasteWater;
using Talrovel.Core.Hydraulic.Reporting.WasteWater.ReportOptions;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;
using Talrovel.Studio.Abwasser.Services;
using Talrovel.Studio.Abwasser.ViewModels;
using Talrovel.Studio.Abwasser.ViewModels.Selection;
using Talrovel.Studio.Abwasser.Views.Quickfixes;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the waste-water trade (023 library, 026 views plug-in, 025 reports plug-in) through the start.</summary>
	[Collection("Console")]
	public class AbwasserJobs : StartJobs
	{
		/// <summary>
		/// Quickfixes write their refusals here. xUnit builds a new instance for each test, so each
		/// test reads only its own messages.
		/// </summary>
		private readonly StringWriter _console = new StringWriter();

		public AbwasserJobs()
		{
			// Console.SetOut is process-wide. The Console collection keeps these tests from
			// running in parallel with the others in that collection.
			Console.SetOut(_console);
		}

		/// <summary>
		/// A riser scheme (drawing Y is the height): a foul-water stack 1 (0,3 down to 0,0) meeting the pipes 2, 3 and 4
		/// there, and a rainwater stack 5 ending where the foul-water pipe 6 starts. One layer of each trade that comes
		/// before waste water: the first trade is active when the drawing opens.
		/// </summary>
		private const string Netz =
			"<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" /><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" />"
			+ "<Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
			+ "<Layer Name=\"RW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
			+ "<Line Handle=\"1\" Layer=\"SW\" Start=\"0,3,0\" End=\"0,0,0\" /><Line Handle=\"2\" Layer=\"SW\" Start=\"0,0,0\" End=\"3,0,0\" />"
			+ "<Line Handle=\"3\" Layer=\"SW\" Start=\"-3,0,0\" End=\"0,0,0\" /><Line Handle=\"4\" Layer=\"SW\" Start=\"0,-2,0\" End=\"0,0,0\" />"
			+ "<Line Handle=\"5\" Layer=\"RW\" Start=\"5,3,0\" End=\"5,0,0\" /><Line Handle=\"6\" Layer=\"SW\" Start=\"5,0,0\" End=\"8,0,0\" />";

		/// <summary>
		/// Set by Öffne. Gewerk and Controller dereference it, so both work only after a drawing is
		/// open.
		/// </summary>
		private IDwgDocument _document;

		/// <summary>
		/// Each open document has its own container per trade, so what is resolved here belongs to
		/// this drawing.
		/// </summary>
		private IUnityContainer Gewerk => _document.GetGewerkContainer(AbwasserGewerk.Gewerk);

		private IBerechnungsController Controller => Gewerk.Resolve<IBerechnungsController>();

		/// <summary>Opens the drawing and selects waste water in the trade toolbar.</summary>
		private void Öffne(string inhalt = Netz)
		{
			// The drawing goes into the base class's working folder, wrapped in a Drawing element
			// of type Strangschema.
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\">" + inhalt + "</Drawing>");
			// A failed open becomes a test failure that carries the whole exception text.
			try
			{
				_document = (IDwgDocument)_host.ProjectServices.OpenDocument(fileName);
			}
			catch (Exception e)
			{
				Assert.True(false, e.ToString());
			}
			// Without this command the trade opened first is active, not waste water.
			Befehl("Gewerk Abwasser");
		}

		/// <summary>
		/// Feeds one command line, ended with a newline, to the host's reader.
		/// </summary>
		private void Befehl(string befehl) => _host.Run(new StringReader(befehl + "\n"));

		[Fact]
		public void TheTradeRegistersOnDrawingOpen()
		{
			Öffne();

			Assert.Contains("Plug-in geladen: Abwasserplugin (Talrovel.Studio.Abwasser.Views)", _output.ToString());
			var controller = Assert.IsType<AbwasserBerechnungsController>(Controller);
			Assert.Equal(AuslegungsStatus.UnBerechnet, controller.AuslegungsStatus);
			// No licence: one flow path.
			Assert.Equal(1, controller.MaxFlowpathCount);
			var optionen = Gewerk.Resolve<IAbwasserAuslegungsOptionenController>();
			// The options controller is a single instance within the trade container.
			Assert.Same(optionen, Gewerk.Resolve<IAbwasserAuslegungsOptionenController>());
			Assert.IsType<AbwasserOptionen>(optionen.CapturingOptions);
			// Capture rules are compared by type name; the three waste-water rules must be among
			// them.
			var regeln = Gewerk.ResolveAll<IRohrnetzErfassungsRegel>().Select(r => r.GetType().Name).ToArray();
			Assert.Contains("AbwasserKreuzstückErfassungsRegel", regeln);
			Assert.Contains("AbwasserTstückErfassungsRegel", regeln);
			Assert.Contains("AbwasserVerbindungsErfassungsRegel", regeln);
			Assert.False(Gewerk.Resolve<AbwasserErgebnisSelectionViewModel>().IstErgebnisUpToDate);
		}

		[Fact]
		public void ANetworkIsCapturedFromTheDrawingWithAFourWayFittingWhereFourPipesMeet()
		{
			Öffne();

			// Capture has to be requested before the network is read from the capture controller.
			Controller.AnfordernZeichnungsErfassung();
			var netz = Gewerk.Resolve<INetzwerkErfassungsController>().GetNetzwerkMitErfasstenBauteilen();

			// Every line becomes a pipe segment named by its handle, including pipe 5 on the
			// rainwater layer.
			Assert.Equal(new[] { "1", "2", "3", "4", "5", "6" }, netz.Bauteile.OfType<PipeSegment>().Select(p => p.ObjectId).OrderBy(id => id));
			var kreuzstück = Assert.Single(netz.Bauteile.OfType<AbwasserKreuzstück>());
			// The four-way fitting is named after the four pipes that meet at 0,0.
			Assert.Equal("kzst-1-2-3-4", kreuzstück.ObjectId);
			Assert.Equal("Regenwasser", netz.Bauteile.OfType<PipeSegment>().Single(p => p.ObjectId == "5").Medium.ToString());
		}

		[Fact]
		public void RecalculateResultsCapturesTheDrawnWcAndCalculatesTheWasteWaterSections()
		{
			// A WC of the symbol library at the end of pipe 2.
			Öffne(Netz + "<BlockReference Handle=\"W\" Layer=\"SW\" Block=\"WC\" Position=\"3,0,0\"><Data Name=\"SymbolId\" Value=\"AW_WC\" /><Data Name=\"Connection.A1\" Value=\"3,0,0\" /></BlockReference>");

			Befehl("RecalculateResults");

			Assert.Contains("Befehl RecalculateResults ausgeführt.", _output.ToString());
			// The toolbar's choice of the trade switched the service locator to the trade's container.
			Assert.Same(Gewerk, Talrovel.Studio.Engine.Resolver.ServiceLocator.UnityContainer);
			Assert.Equal(AuslegungsStatus.Berechnet, Controller.AuslegungsStatus);
			var ergebnis = Assert.IsAssignableFrom<IAbwasserAuslegungsErgebnis>(Controller.TryGetZuletztBerechnetesAuslegungsErgebnis());
			// There is one section per captured component: six pipes, the four-way fitting and the
			// WC under handle W.
			Assert.Equal(8, ergebnis.Teilstrecken.OfType<AbwasserTeilstrecke>().Count());
			Assert.IsType<Talrovel.Core.Hydraulic.Abwasser.Bauteile.Einbauteile.EntwässerungsObjekt>(ergebnis.Teilstrecken.Single(t => t.TeilstreckenId == "W").Bauteile.Single());
			// The sections of the pipes are as long as the pipes.
			Assert.Equal(3, ergebnis.Teilstrecken.Single(t => t.TeilstreckenId == "2").Länge.InMeter);
			// The flow-split tool view's view model reads the drawing's calculation options.
			var adapter = Gewerk.Resolve<AbwasserStudioToCoreUiViewModelAdapter>();
			// The adapter's factory builds options from this drawing, where NutzungsArtenFaktor is
			// 1.
			Assert.Equal(1, adapter.AbwasserOptionenFactory().DimensioningOptions.NutzungsArtenFaktor.Wert);
		}

		[Fact]
		public void OnlyAChangedPostcodeMakesTheResultStale()
		{
			Öffne();
			Befehl("RecalculateResults");
			var events = _host.UnityContainer.Resolve<IGlobalEventAggregator>();
			// Cover sheets that differ only in the postcode of the property.
			ProjektDeckblatt Deckblatt(string plz) => new ProjektDeckblatt { Liegenschaft = new Liegenschaft { Postleitzahl = plz } };

			// A change event with an unchanged postcode leaves the result calculated. A new
			// postcode marks it uncalculated.
			events.Publish(new ProjektDeckblattChangedEvent { AlteProjektDeckblattDaten = Deckblatt("48165"), ProjektDeckblatt = Deckblatt("48165") });
			Assert.Equal(AuslegungsStatus.Berechnet, Controller.AuslegungsStatus);

			events.Publish(new ProjektDeckblattChangedEvent { AlteProjektDeckblattDaten = Deckblatt("48165"), ProjektDeckblatt = Deckblatt("10115") });
			Assert.Equal(AuslegungsStatus.UnBerechnet, Controller.AuslegungsStatus);
		}

		/// <summary>
		/// The stack (drawing line 1) and the collector leaving it 0.1 m beside it, as sections of the kernel: the kernel
		/// stand-in makes one section per component, so the sections are put together here over the captured pipes.
		/// </summary>
		private Teilstrecke[] Fallleitung(bool mitSammelleitung = true)
		{
			Controller.AnfordernZeichnungsErfassung();
			var netz = Gewerk.Resolve<INetzwerkErfassungsController>().GetNetzwerkMitErfasstenBauteilen();
			// Builds a foul-water section whose only part is the captured component with the given
			// handle. Its positions and drawing lookups therefore refer to real drawing objects.
			AbwasserTeilstrecke Strecke(string handle) => new AbwasserTeilstrecke
			{
				TeilstreckenId = handle,
				Medium = Talrovel.Common.Domaintypes.Hydraulik.Medium.Schmutzwasser,
				Einbauteile = { new Einbauteil { HauptBauteil = netz.Bauteile.Single(b => b.ObjectId == handle) } }
			};
			var fallleitung = Strecke("1");
			var sammelleitung = Strecke("2");
			// Each node lists the sections that touch it. The collector is added to the stack's
			// end node so that it can be reached from the stack.
			fallleitung.StartNode = new AbwasserKnoten(null) { Teilstrecken = { fallleitung } };
			fallleitung.EndNode = new AbwasserKnoten(null) { Teilstrecken = { fallleitung } };
			// The stack's outlet is at x = 0 and the collector's inlet at x = 0.1.
			Setze(fallleitung, "AusgangsPosition", 0);
			if (mitSammelleitung)
			{
				sammelleitung.StartNode = fallleitung.EndNode;
				sammelleitung.EndNode = new AbwasserKnoten(null) { Teilstrecken = { sammelleitung } };
				Setze(sammelleitung, "EingangsPosition", 0.1);
				fallleitung.EndNode.Teilstrecken.Add(sammelleitung);
			}
			// Only the stack is returned; the collector is reachable through the stack's end node.
			return new Teilstrecke[] { fallleitung };
		}

		/// <summary>Sets a position (model coordinates, at height 0) without naming WPF's point type, which this project does not reference.</summary>
		private static void Setze(Teilstrecke teilstrecke, string position, double x)
		{
			// The property is looked up by name, and its type is built from (x, 0, 0) through
			// Activator.
			var property = typeof(Teilstrecke).GetProperty(position);
			property.SetValue(teilstrecke, Activator.CreateInstance(property.PropertyType, x, 0.0, 0.0));
		}

		/// <summary>
		/// Vent lines are drawn on layer DEND_LT, and only those lines are returned.
		/// </summary>
		private CadLine[] Lüftungsleitungen() => _document.CadDocument.CadObjects.OfType<CadLine>().Where(l => l.LayerID == "DEND_LT").ToArray();

		[Fact]
		public void TheBypassVentQuickFixDrawsTheMissingVentInTheCalculationPerspective()
		{
			Öffne();
			var quickfix = Gewerk.Resolve<UmgehungsleitungsQuickfix>();
			// The target comes from the exception, which carries the stack section.
			quickfix.SetTargetFromObject(new FehlendeUmgehungsLeitungException(Fallleitung(), new DitaText("FehlendeUmgehungsLeitung")));
			// In the drawing perspective the quickfix refuses with a console message and draws
			// nothing.
			Befehl("Panel Zeichnen");

			quickfix.Execute(null);
			Assert.Contains("Dieser Quickfix ist nur in der Berechnenperspektive möglich", _console.ToString());
			Assert.Empty(Lüftungsleitungen());

			Befehl("Panel Berechnen");
			// After switching to the calculation perspective, the same quickfix runs.
			quickfix.Execute(null);

			// From the stack 2 m above its outlet, beside it, down to the collector 1.5 m from the stack.
			var lüftung = Lüftungsleitungen();
			// Seven lines form the vent route. The last end point is computed, so it is compared
			// within 1e-9.
			Assert.Equal(7, lüftung.Length);
			Assert.Equal(new Teigha.Geometry.Point3d(0, 2, 0), lüftung.First().StartPoint);
			Assert.True(lüftung.Last().EndPoint.IsEqualTo(new Teigha.Geometry.Point3d(1.5, 0, 0), new Teigha.Geometry.Tolerance(1e-9, 1e-9)));
			Assert.True(quickfix.DeletesMessage);
		}

		[Fact]
		public void AStackWithoutCollectorGetsNoBypassVent()
		{
			Öffne();
			Befehl("Panel Berechnen");
			var quickfix = Gewerk.Resolve<UmgehungsleitungsQuickfix>();
			// A different exception type targets the same quickfix. With no collector at the
			// stack's end, no route can be built.
			quickfix.SetTargetFromObject(new AnschlussfreieZone100CmException(Fallleitung(mitSammelleitung: false), new DitaText("AnschlussfreieZone100Cm")));

			quickfix.Execute(null);

			Assert.Contains("Eine automatische Generierung der Umgehungslüftung ist konstruktiv nicht möglich.", _console.ToString());
			Assert.Empty(Lüftungsleitungen());
			// The message is removed even though nothing was drawn.
			Assert.True(quickfix.DeletesMessage);
		}

		[Fact]
		public void TheVentQuickFixMovesFoulWaterPipesToTheVentLayer()
		{
			Öffne(Netz + "<Line Handle=\"9\" Layer=\"0\" Start=\"9,0,0\" End=\"9,3,0\" />");
			Befehl("RecalculateResults");
			var teilstrecken = Controller.GetZuletztErfassteTeilstrecken().Where(t => t.TeilstreckenId == "1").ToArray();
			var fremdeLinie = _document.CadDocument.CadObjects.OfType<CadLine>().Single(l => l.Handle.Value == "9");
			teilstrecken[0].Einbauteile.Add(new Einbauteil { HauptBauteil = new PipeSegment { ObjectId = "9", BauteilSymbolId = "PipeSegment" } });
			var quickfix = Gewerk.Resolve<SwStattLtTeilstreckenQuickfix>();
			quickfix.SetTargetFromObject(new SwStattLtTeilstreckenException(teilstrecken, new DitaText("SwStattLt")));

			quickfix.Execute(null);

			Assert.Equal(new[] { "1" }, Lüftungsleitungen().Select(l => l.Handle.Value));
			Assert.Equal("0", fremdeLinie.LayerID);
			Assert.True(quickfix.DeletesMessage);
		}

		[Fact]
		public void PrintAbwasserReportPreviewsAndDesignAbwasserReportHandsTheReportOfTheResultOn()
		{
			// The report layout manager, which keeps the report model it is handed.
			var layoutManager = new LayoutManager();
			// Registered in the host container before the drawing opens. DesignAbwasserReport then
			// hands its model to this instance.
			_host.UnityContainer.RegisterInstance<Talrovel.Common.Printing.UI.IPrintServiceUI>(layoutManager);
			Öffne();
			Befehl("RecalculateResults");
			Befehl("Panel Berechnen");
			// The preview always goes to this temp path. Deleting it first makes the check read
			// this run's output.
			var vorschau = Path.Combine(Path.GetTempPath(), "WasteWaterReportModel.preview.txt");
			File.Delete(vorschau);

			// Both commands run from one reader, in this order.
			_host.Run(new StringReader("PrintAbwasserReport\nDesignAbwasserReport\n"));

			Assert.Contains("Plug-in geladen: Talrovel.Studio.Abwasser.ReportModels (Talrovel.Studio.Abwasser.Reports)", _output.ToString());
			Assert.Contains("Befehl PrintAbwasserReport ausgeführt.", _output.ToString());
			Assert.Contains("Befehl DesignAbwasserReport ausgeführt.", _output.ToString());
			Assert.Contains("kzst-1-2-3-4", File.ReadAllText(vorschau));
			var reportModel = Assert.IsType<WasteWaterReportModel>(layoutManager.ReportModel);
			// The options handed over carry the flow-path filter "1".
			Assert.Equal("1", ((WasteWaterReportOptions)reportModel.Optionen).FließwegFilter);
			// The sections are filled on Refresh. There are seven here: six pipes and the four-way
			// fitting, since this drawing has no WC.
			reportModel.Refresh();
			Assert.Equal(7, reportModel.Teilstrecken.Count);
		}


		/// <summary>The layout manager of the report engine: keeps the report model it was handed.</summary>
		private class LayoutManager : Talrovel.Common.Printing.UI.IPrintServiceUI
		{
			/// <summary>
			/// Holds the last model passed to VerwalteReportLayouts.
			/// </summary>
			public object ReportModel { get; private set; }
			public void VerwalteReportLayouts(object reportModel) => ReportModel = reportModel;
		}

		[Fact]
		public void TheFlowSplitAndFillRatioToolViewsBelongToTheCalculationPerspective()
		{
			Öffne();

			Befehl("Panel Berechnen");
			// Collects the view types in the Views assembly whose ToolViewBehavior attribute names
			// the calculation perspective. They are sorted by name so the comparison does not
			// depend on reflection order.
			var views = typeof(UmgehungsleitungsQuickfix).Assembly.GetTypes()
				.Where(t => t.GetCustomAttributes(typeof(Talrovel.Studio.UI.WPF.Views.ToolViewBehaviorAttribute), false)
					.Cast<Talrovel.Studio.UI.WPF.Views.ToolViewBehaviorAttribute>().Any(a => a.PerspectiveId == "AbwasserBerechnenPerspective"))
				.Select(t => t.Name).OrderBy(n => n);
			Assert.Equal(new[] { "AbwasserVolumenstromToolView", "FüllungsgradToolView" }, views);
		}
	}
}
