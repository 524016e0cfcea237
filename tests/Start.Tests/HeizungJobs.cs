/*
 * Runs heating-trade jobs through the started host. The constructor writes a heating riser scheme
 * to heizung.xml, opens it and selects the heating trade. Tests then type commands or resolve the
 * calculation controller, network capture, quick fixes, view models and report services from the
 * heating container. Berechne runs RecalculateResults and returns the result the controller last
 * kept, so tests needing sections call it first. A LayoutManager registered before the plug-ins
 * load receives the report model, so the report test can inspect what DesignHeizungsReport hands
 * over. Some tests open their own drawings in the same folder and select the trade again before
 * calculating.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher.Heizflächen;
using Talrovel.Core.Hydraulic.Heizung.Ergebnisse;
using Talrovel.Core.Hydraulic.Heizung.Exceptions;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Reporting.Heating;
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.Contracts;
using Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Heizung.Views.Dialoge.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Heizung.Views.Dialoge.Wizards.Options;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Heizung.Reports.Commands;
using Talrovel.Studio.Heizung.ViewModels;
using Talrovel.Studio.Heizung.Views.ToolViews;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.UI.WPF.Views;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the heating trade (028 library, 031 views plug-in, 030 reports plug-in) through the start.</summary>
	public class HeizungJobs : StartJobs
	{
		/// <summary>
		/// Created by a field initializer, which C# runs before the base constructor, so the
		/// instance already exists if the registration override is called from there.
		/// </summary>
		private readonly LayoutManager _layoutManager = new LayoutManager();
		/// <summary>
		/// The drawing opened by the constructor. It stays open when a test opens a drawing of its
		/// own.
		/// </summary>
		private readonly IDwgDocument _zeichnung;

		/// <summary>
		/// A riser scheme with a heating flow pipe (0,0 to 5,0 and up to 5,3) and an injection-line transition at its end; the
		/// drinking-water layer of the template is there too (the layer manager selects a layer of the first trade on open).
		/// </summary>
		private const string Heizungsnetz =
			"<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" />"
			+ "<Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
			+ "<Line Handle=\"A1\" Layer=\"VL\" Start=\"0,0,0\" End=\"5,0,0\" />"
			+ "<Line Handle=\"A2\" Layer=\"VL\" Start=\"5,0,0\" End=\"5,3,0\" />"
			+ "<BlockReference Handle=\"B1\" Layer=\"VL\" Block=\"HZ_UEBERGANG\" Position=\"5,3,0\"><Data Name=\"SymbolId\" Value=\"UEBERGANG_EINSPRITZLEITUNG\" /></BlockReference>";

		// The report layout manager, which keeps the report model it is handed.
		protected override void RegistriereVorDemLaden() => _host.UnityContainer.RegisterInstance<Talrovel.Common.Printing.UI.IPrintServiceUI>(_layoutManager);

		/// <summary>
		/// Every test starts with the heating network open and the heating trade selected.
		/// </summary>
		public HeizungJobs()
		{
			var fileName = Path.Combine(_folder, "heizung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\">" + Heizungsnetz + "</Drawing>");
			_zeichnung = (IDwgDocument)_host.OpenDrawing(fileName);
			// On failure the host log is shown as the message, so the reason for a failed open is
			// visible.
			Assert.True(_zeichnung != null, _output.ToString());
			// The trade the user chose on the toolbar.
			_host.Run(new StringReader("Gewerk Heizung\n"));
		}

		/// <summary>
		/// Looked up anew from the open drawing on every access.
		/// </summary>
		private IUnityContainer HeizungsContainer => _zeichnung.GetGewerkContainer(HeizungsGewerk.Gewerk);

		/// <summary>
		/// Resolved from the heating container on every access.
		/// </summary>
		private IBerechnungsController Controller => HeizungsContainer.Resolve<IBerechnungsController>();

		/// <summary>
		/// Runs the calculation as a typed command and returns the kept result; a cast of null
		/// gives null, so a failed calculation shows up as a null result.
		/// </summary>
		private IHeizungsAuslegungsErgebnis Berechne()
		{
			_host.RunCommand("RecalculateResults");
			return (IHeizungsAuslegungsErgebnis)Controller.TryGetZuletztBerechnetesAuslegungsErgebnis();
		}

		[Fact]
		public void TheHeatingTradeRegistersOnDrawingOpen()
		{
			Assert.Contains("Plug-in geladen: Heizungsplugin (Talrovel.Studio.Heizung.Views)", _output.ToString());
			Assert.Equal("HeizungsBerechnungsController", Controller.GetType().Name);
			// Before any calculation the status is UnBerechnet.
			Assert.Equal(AuslegungsStatus.UnBerechnet, Controller.AuslegungsStatus);
			Assert.IsType<HeizungsOptionenEditorDialog>(HeizungsContainer.Resolve<IOptionenEditorDialog>());
			Assert.IsType<HeatingOptionsWizardDialog>(HeizungsContainer.Resolve<IFehlendeOptionenDialog>());
		}

		[Fact]
		public void OptionsCommandsOpenTheHeatingDialogsAndChangedOptionsOutdateTheResult()
		{
			// Both commands are typed in one input and run one after the other.
			_host.Run(new StringReader("EditHeatingOptions\nStartHeatingOptionsWizard\n"));

			// Both reach the heating options window, which WPF shows (Mono has none).
			Assert.Contains("Befehl EditHeatingOptions abgebrochen: MissingMethodException: Method not found: System.Nullable`1<bool> System.Windows.Window.ShowDialog()", _output.ToString());
			Assert.Contains("Befehl StartHeatingOptionsWizard abgebrochen: MissingMethodException: Method not found: System.Nullable`1<bool> System.Windows.Window.ShowDialog()", _output.ToString());
			// The network is calculated first, so the check below proves the event resets a
			// calculated status and not an initial one.
			Berechne();
			HeizungsContainer.Resolve<IGewerkAndDocumentEventAggregator>().Publish(new HydraulikOptionenChangedEvent());
			Assert.Equal(AuslegungsStatus.UnBerechnet, Controller.AuslegungsStatus);
		}

		[Fact]
		public void RecalculateResultsCalculatesTheHeatingNetworkOfTheDrawing()
		{
			var ergebnis = Berechne();

			Assert.Contains("Befehl RecalculateResults ausgeführt.", _output.ToString());
			Assert.Equal(AuslegungsStatus.Berechnet, Controller.AuslegungsStatus);
			// The transition block carries no connections: it is no part
			// of the captured network.
			Assert.Equal(new[] { "A1", "A2" }, ergebnis.Teilstrecken.Select(t => t.TeilstreckenId).OrderBy(id => id));
			// A pipe's label reads its section (through the heating property dependencies, which take a project property).
			var rohr = _zeichnung.CadDocument.GetEntityRepository().TryGetEntity(new Talrovel.Core.CadApi.CadHandle("A1"));
			// A1's section is numbered 1 or 2 by the calculation, so the label text is "TS 1" or
			// "TS 2".
			Assert.Matches(@"^TS [12]$", HeizungsContainer.Resolve<Talrovel.Beschriftung.Alt.Contracts.Services.IBeschriftungsDatenProviderAlt>().GetBeschriftungsText(rohr, "Teilstreckennummer", "TS {0}"));
			// A current result is not calculated again.
			_host.RunCommand("RecalculateResults");
			// With a current result the command is refused and reported in the log.
			Assert.Contains("Befehl RecalculateResults ist zur Zeit nicht verfügbar.", _output.ToString());
			// A pipe changed on the heating layer makes the heating network to be captured and calculated again.
			var a2 = (CadLine)_zeichnung.CadDocument.Drawing.CadObjects.GetCadObject(new Talrovel.Core.CadApi.CadHandle("A2"));
			// Moving the end from 5,3 to 5,7 lengthens A2 from 3 to 7 drawing units.
			a2.EndPoint = new Teigha.Geometry.Point3d(5, 7, 0);
			// The edited object is handed back through Update; that change is what makes a new
			// capture and calculation possible.
			_zeichnung.CadDocument.Drawing.CadObjects.Update(a2);
			_host.RunCommand("RecalculateResults");
			// The line from 5,0 to 5,7 gives a length of 7, read as 7 metres.
			Assert.Equal(7, Controller.GetZuletztErfassteTeilstrecken().Single(t => t.TeilstreckenId == "A2").Länge.InMeter);
		}

		[Fact]
		public void ARadiatorWhoseConnectionsLieOnTheFlowAndReturnConnectionLayersIsCapturedWithBothMedia()
		{
			var fileName = Path.Combine(_folder, "heizkoerper.xml");
			// The radiator H1 sits at 5,0 where the flow pipe A1 ends, with its flow connection at
			// 5,0,0 and its return connection at 5,1,0, where the return pipe A2 starts.
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\"><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
				+ "<Layer Name=\"RL\" Gewerk=\"Heizung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
				+ "<Line Handle=\"A1\" Layer=\"VL\" Start=\"0,0,0\" End=\"5,0,0\" /><Line Handle=\"A2\" Layer=\"RL\" Start=\"5,1,0\" End=\"0,1,0\" />"
				+ "<BlockReference Handle=\"H1\" Layer=\"VL\" Block=\"VENTILHEIZKOERPER\" Position=\"5,0,0\"><Data Name=\"SymbolId\" Value=\"VENTILHEIZKOERPER\" />"
				+ "<Data Name=\"Connection.Vorlauf\" Value=\"5,0,0;DEND_VL\" /><Data Name=\"Connection.Rücklauf\" Value=\"5,1,0;DEND_RL\" /></BlockReference></Drawing>");
			var zeichnung = (IDwgDocument)_host.OpenDrawing(fileName);

			// The trade must be selected for the newly opened drawing before it is calculated.
			_host.Run(new StringReader("Gewerk Heizung\nRecalculateResults\n"));

			var container = zeichnung.GetGewerkContainer(HeizungsGewerk.Gewerk);
			Assert.Equal(AuslegungsStatus.Berechnet, container.Resolve<IBerechnungsController>().AuslegungsStatus);
			var heizkörper = container.Resolve<INetzwerkErfassungsController>().Netzwerk.Bauteile.Single(b => b.ObjectId == "H1");
			// The connections come out in the order flow, then return, each with its medium.
			Assert.Equal(new[] { "HeizungswasserVorlauf", "HeizungswasserRücklauf" }, heizkörper.Anschlüsse.Select(a => a.Medium.ToString()));
		}

		/// <summary>
		/// An old radiator, whose connections the command names Vorlauf and Rücklauf as the symbol library does, is captured
		/// with both media and calculated, also when the saved drawing is opened again.
		/// </summary>
		[Theory]
		[InlineData("UpdateConnections")]
		[InlineData("UpdateTo30")]
		public void AnOldRadiatorConvertedToVersion30IsCapturedWithBothMediaAndCalculatedAlsoWhenOpenedAgain(string befehl)
		{
			var fileName = Path.Combine(_folder, "alt.xml");
			// Unlike the earlier radiator, the connections here are named Vor and Rueckl and carry
			// a direction as a third field.
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\"><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
				+ "<Layer Name=\"RL\" Gewerk=\"Heizung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
				+ "<Line Handle=\"A1\" Layer=\"VL\" Start=\"0,0,0\" End=\"5,0,0\" /><Line Handle=\"A2\" Layer=\"RL\" Start=\"5,1,0\" End=\"0,1,0\" />"
				+ "<BlockReference Handle=\"H1\" Layer=\"VL\" Block=\"VENTILHEIZKOERPER\" Position=\"5,0,0\"><Data Name=\"SymbolId\" Value=\"VENTILHEIZKOERPER\" />"
				+ "<Data Name=\"OriginalSymbolId\" Value=\"VENTILHEIZKOERPER\" /><Data Name=\"HeizflaechenTyp\" Value=\"Heizkoerper\" />"
				+ "<Data Name=\"Connection.Vor\" Value=\"5,0,0;DEND_VL;InToOutOfNetwork\" /><Data Name=\"Connection.Rueckl\" Value=\"5,1,0;DEND_RL;OutOfNetworkToIn\" /></BlockReference></Drawing>");
			// Types the given lines, then the trade and the calculation, and checks the status,
			// with the log as the message, and each connection's name and medium.
			void BerechneUndPrüfe(IDwgDocument zeichnung, string zeilen)
			{
				_host.Run(new StringReader(zeilen + "Gewerk Heizung\nRecalculateResults\n"));
				var container = zeichnung.GetGewerkContainer(HeizungsGewerk.Gewerk);
				Assert.True(AuslegungsStatus.Berechnet == container.Resolve<IBerechnungsController>().AuslegungsStatus, _output.ToString());
				var heizkörper = container.Resolve<INetzwerkErfassungsController>().Netzwerk.Bauteile.Single(b => b.ObjectId == "H1");
				// The names must read Vorlauf and Rücklauf although the drawing stores Vor and
				// Rueckl.
				Assert.Equal(new[] { "Vorlauf:HeizungswasserVorlauf", "Rücklauf:HeizungswasserRücklauf" }, heizkörper.Anschlüsse.Select(a => a.Name + ":" + a.Medium));
			}
			var alt = (IDwgDocument)_host.OpenDrawing(fileName);

			// The conversion command under test runs before the calculation.
			BerechneUndPrüfe(alt, befehl + "\n");
			// Saving writes the converted radiator back, so the reopened drawing shows whether the
			// conversion was kept.
			alt.Save();
			_host.ProjectServices.CloseDocument(alt);
			// Opened without its project archive (whose stored result would come back), so the saved drawing is captured anew.
			File.Delete(Path.ChangeExtension(fileName, ".dpa"));
			// Reopened and calculated with no conversion command, so the same check proves the
			// saved drawing alone is enough.
			BerechneUndPrüfe((IDwgDocument)_host.OpenDrawing(fileName), "");
		}

		[Fact]
		public void ShowdptsLogsThePressureLossOfThePickedSectionsAndSelectsThem()
		{
			// The kernel numbers the sections of the two pipes.
			var teilstrecken = Berechne().Teilstrecken.OrderBy(t => t.TeilstreckenId).ToArray();
			// The sections are named 1 and 2 in id order, A1 then A2.
			Assert.Equal(new[] { "1", "2" }, teilstrecken.Select(t => t.Name));
			// What the kernel calculated for them (the kernel stand-in sizes nothing).
			for (var i = 0; i < teilstrecken.Length; i++)
			{
				// Section 1 gets 100 Pa and section 2 gets 200 Pa, both at 0.25 m³/h.
				teilstrecken[i].AuslegungsFall.TeilstreckenDaten = new HeizungsTeilstreckenDaten { DruckVerlust = DruckVerlust.FromPa(100 * (i + 1)), Volumenstrom = Volumenstrom.FromM3ProH(0.25) };
			}
			var cadDocument = (CadDocument)_zeichnung.CadDocument;
			// The command writes its log to the desktop; the folder is created if missing and the
			// old file is deleted, so only this run's lines are read.
			var logDatei = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolderOption.Create), "teilstreckendp.txt");
			File.Delete(logDatei);

			// The sections are picked in the order A2 then A1.
			_host.Run(new StringReader("Showdpts\nA2 A1\n"));

			Assert.Contains("Befehl Showdpts ausgeführt.", _output.ToString());
			// 100 Pa is 1.000 hPa and 200 Pa is 2.000 hPa, summing to 3.000 hPa. The lines are
			// sorted by section name, and the expected numbers are formatted with the current
			// culture.
			Assert.Equal(new[]
			{
				$"id: 1\tdp: {1.0:F3} hPa\tV: {0.25:F5} m³/h",
				$"id: 2\tdp: {2.0:F3} hPa\tV: {0.25:F5} m³/h",
				$"Summe: dp: {3.0:F3} hPa",
			}, File.ReadAllLines(logDatei));
			// Both picked pipes are left selected.
			Assert.Equal(new[] { "A1", "A2" }, cadDocument.GetSelectedHandles().OrderBy(h => h));
		}

		[Fact]
		public void DesignHeizungsReportHandsTheHeatingReportToTheLayoutManagerInTheCalculationPerspective()
		{
			// In the drawing perspective.
			var perspektiven = _host.UnityContainer.Resolve<IPerspectiveController>();
			// In the drawing perspective the report command is not available.
			_host.Run(new StringReader("Panel Zeichnen\n"));
			_host.RunCommand("DesignHeizungsReport");
			Assert.Contains("Befehl DesignHeizungsReport ist zur Zeit nicht verfügbar.", _output.ToString());

			// Switching to the calculation perspective calculates the result.
			_host.Run(new StringReader("Panel Berechnen\n"));
			// Switching to the calculation panel calculates the result, so the command now runs
			// and hands its model to the layout manager.
			_host.RunCommand("DesignHeizungsReport");

			var report = Assert.IsType<HeizungsReportModel>(_layoutManager.ReportModel);
			// The flow-path filter of the report options is set to "1".
			Assert.Equal("1", report.Optionen.FließwegFilter);
			// The report holds the controller's kept result itself, not a copy.
			Assert.Same(Controller.TryGetZuletztBerechnetesAuslegungsErgebnis(), report.AuslegungsErgebnis);
		}

		[Fact]
		public void PrintHeizungsReportPreviewsTheSectionsOfTheResult()
		{
			Berechne();
			// The command itself captures WPF's dispatcher (Mono has none); its preparation and preview run as it runs them.
			var studioPrintService = HeizungsContainer.Resolve<StudioHeizungsReportPrintService>();
			var printService = studioPrintService.CreatePrintService();
			// The cover page is made by the factory passed as the last argument.
			var reportModel = printService.CreateReportModel(Controller.TryGetZuletztBerechnetesAuslegungsErgebnis(), () => new ProjektDeckblatt());

			// The preview control is disposed when the block ends; its preview file is read
			// through reflection.
			using (var preview = printService.CreatePreviewControl(reportModel, () => true, s => true))
			{
				var previewFile = (string)preview.GetType().GetProperty("PreviewFile").GetValue(preview);
				var text = File.ReadAllText(previewFile);
				// Both section ids appear in the preview text.
				Assert.Contains("A1", text);
				Assert.Contains("A2", text);
			}
		}

		/// <summary>
		/// Finds, among the types of both heating assemblies, the one whose ApplyQuickfixTo
		/// attribute matches the error's type; Single throws if none or several match. The fix is
		/// resolved from the heating container, must accept the error, and is aimed at it before it
		/// is returned.
		/// </summary>
		private T Quickfix<T>(object fehler) where T : QuickFix
		{
			var typ = typeof(HeizungsViewModelFactory).Assembly.GetTypes().Concat(typeof(MassenstromToolView).Assembly.GetTypes())
				.Single(t => t.GetCustomAttributes<ApplyQuickfixToAttribute>().Any(a => a.Matches(fehler.GetType())));
			var quickfix = (QuickFix)HeizungsContainer.Resolve(typ);
			Assert.True(quickfix.IsQuickfixApplicable(fehler));
			quickfix.SetTargetFromObject(fehler);
			return (T)quickfix;
		}

		private static Teilstrecke TeilstreckeMit(Talrovel.Core.Hydraulic.Bauteile.Einbauteile.Einbauteil einbauteil)
		{
			// The section takes the part's object id, so the section and its part share the same
			// id, for example B1.
			var teilstrecke = new Teilstrecke { TeilstreckenId = einbauteil.ObjectId };
			teilstrecke.Einbauteile.Add(einbauteil);
			return teilstrecke;
		}

		[Fact]
		public void ValveAndTransitionQuickFixesReplaceTheInjectionLinePart()
		{
			// The block entity is read once; each fix changes its SymbolId on this same object.
			var eintrag = (RohrnetzEntity)_zeichnung.CadDocument.GetEntityRepository().TryGetEntity(new Talrovel.Core.CadApi.CadHandle("B1"));

			// A transition reported as missing its injection valve is replaced by EINSPRITZVENTIL.
			var einspritzventilEinsetzen = Quickfix<QuickFix>(new FehlendesEinspritzventilException(new[] { TeilstreckeMit(new ÜbergangEinspritzleitung { ObjectId = "B1" }) }));
			einspritzventilEinsetzen.Execute(null);
			Assert.Equal("EINSPRITZVENTIL", eintrag.SymbolId);

			// The reverse fix turns the valve back into the transition symbol.
			var übergangEinsetzen = Quickfix<QuickFix>(new FehlenderÜbergangEinspritzleitungException(new[] { TeilstreckeMit(new Einspritzventil { ObjectId = "B1" }) }));
			übergangEinsetzen.Execute(null);
			Assert.Equal("UEBERGANG_EINSPRITZLEITUNG", eintrag.SymbolId);
			// Without the part to replace the fix is not offered.
			Assert.False(übergangEinsetzen.IsQuickfixApplicable(new FehlenderÜbergangEinspritzleitungException(new[] { TeilstreckeMit(new ÜbergangEinspritzleitung { ObjectId = "B1" }) })));
		}

		[Fact]
		public void CapValveQuickFixShowsTheDrawingPerspectiveAndStartsInsertingTheValve()
		{
			// The error names the transition B1 as the section part missing a cap valve.
			var kappenventil = Quickfix<QuickFix>(new FehlendesKappenVentilException(new[] { TeilstreckeMit(new ÜbergangEinspritzleitung { ObjectId = "B1" }) }));

			kappenventil.Execute(null);

			// Running the fix switches to the heating drawing perspective.
			Assert.Equal("HeizungZeichnenPerspective", _host.UnityContainer.Resolve<IPerspectiveController>().ActivePerspective.Id);
			// The insert command is unknown to this host and is only logged, yet the fix still
			// counts as executed.
			Assert.Contains("Unbekannter Befehl: \"AddComponent\"", _output.ToString());
			Assert.True(kappenventil.IsExecuted);
		}

		[Fact]
		public void MassFlowToolViewShowsInTheCalculationPerspectiveWithTheHeatingOptions()
		{
			// The tool view is bound to the heating calculation perspective by its attribute.
			Assert.Contains(typeof(MassenstromToolView).GetCustomAttributes<ToolViewBehaviorAttribute>(), b => b.PerspectiveId == "HeizungBerechnenPerspective");
			_host.Run(new StringReader("Panel Berechnen\n"));
			// The view's data context, as the view resolves it.
			var viewModel = ServiceLocator.Resolve<MassenstromViewModelAdapter>();
			// Before activation the view model holds no heating options.
			Assert.Null(viewModel.HeizungsOptionen);

			// Activation loads the options, and deactivation clears them again.
			viewModel.OnActivateViewModel();
			Assert.NotNull(viewModel.HeizungsOptionen);
			viewModel.OnDeactivateViewModel();
			Assert.Null(viewModel.HeizungsOptionen);
		}

		[Fact]
		public void RecalculateResultsTakesTheHeatLoadDataOfARadiatorOverIntoTheCapturedNetwork()
		{
			// A radiator at the start of the flow pipe with the values the heat-load calculation assigned to it.
			var fileName = Path.Combine(_folder, "heizkoerper.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\">" + Heizungsnetz
				+ "<BlockReference Handle=\"H1\" Layer=\"VL\" Block=\"HK\" Position=\"0,0,0\"><Data Name=\"SymbolId\" Value=\"VENTILHEIZKOERPER\" /><Data Name=\"Connection.Vorlauf\" Value=\"0,0,0\" />"
				+ "<Data Name=\"HeizflaechenTyp\" Value=\"Heizkoerper\" /><Data Name=\"Zugeordnet\" Value=\"true\" /><Data Name=\"Vorlauftemperatur\" Value=\"70\" /><Data Name=\"Spreizung\" Value=\"20\" />"
				+ "<Data Name=\"Leistung\" Value=\"1200\" /><Data Name=\"HeizflaechenNummer\" Value=\"EG.1.03.2\" /></BlockReference></Drawing>");
			var zeichnung = (IDwgDocument)_host.OpenDrawing(fileName);
			// The trade is selected for this second drawing before the calculation.
			_host.Run(new StringReader("Gewerk Heizung\n"));

			_host.RunCommand("RecalculateResults");

			// Reads the network captured by the last calculation, in which the radiator must
			// appear with the data taken over.
			var netzwerk = zeichnung.GetGewerkContainer(HeizungsGewerk.Gewerk).Resolve<INetzwerkErfassungsController>().TryGetZuletztErfasstesNetzwerk();
			var heizkörper = (VentilHeizkörper)netzwerk.Bauteile.Single(b => b.ObjectId == "H1");
			Assert.Equal(1200, heizkörper.Merkmale.Leistung.Value.InWatt);
			// The fixed return temperature is the flow temperature minus the spread: 70 − 20 = 50
			// °C.
			Assert.Equal(50, heizkörper.Merkmale.FestgelegteRücklaufTemperatur.Value.InGradC);
			Assert.Equal("EG.1.03.2", heizkörper.Merkmale.HeizflächenNummer);
		}

		/// <summary>The layout manager of the report engine: keeps the report model it was handed.</summary>
		private class LayoutManager : Talrovel.Common.Printing.UI.IPrintServiceUI
		{
			public object ReportModel { get; private set; }
			/// <summary>
			/// Each call replaces the kept model, so only the last one handed over is checked.
			/// </summary>
			public void VerwalteReportLayouts(object reportModel) => ReportModel = reportModel;
		}
	}
}
