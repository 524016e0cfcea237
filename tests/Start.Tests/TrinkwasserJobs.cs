/*
 * Drives the drinking-water trade through the start: each test writes a Strangschema drawing,
 * opens it, runs typed command lines and then inspects the trade container's calculation
 * controller, the static balancing defaults or the report model. The layout manager field is
 * registered as IPrintServiceUI in the host container, so a report handed to it by
 * DesignTrinkwasserReport stays readable in ReportModel. One test replaces that registration with
 * the real PrintServiceUI so that layout and preview files are written. Führe returns the whole
 * output so far, so a check can also match text printed by earlier lines of the same test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungseinheiten;
using Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services.Physik.HydraulischerAbgleich;
using Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.Nutzungseinheiten;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Core.Hydraulic.Reporting.PotableWater.ReportModels;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the drinking-water trade (044 library, 047 views plug-in, 046 reports plug-in) through the start.</summary>
	public class TrinkwasserJobs : StartJobs
	{
		/// <summary>
		/// The one instance that RegistriereVorDemLaden registers; the tests read its ReportModel
		/// after the design command.
		/// </summary>
		private readonly LayoutManager _layoutManager = new LayoutManager();

		/// <summary>
		/// Puts _layoutManager into the host container as the IPrintServiceUI, so any later resolve
		/// of that interface returns this same object.
		/// </summary>
		protected override void RegistriereVorDemLaden() => _host.UnityContainer.RegisterInstance<Talrovel.Common.Printing.UI.IPrintServiceUI>(_layoutManager);

		/// <summary>A riser scheme with a cold-water pipe (0,0 to 3,0).</summary>
		private const string Kaltwasserleitung =
			"<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
			+ "<Line Handle=\"1\" Layer=\"KW\" Start=\"0,0,0\" End=\"3,0,0\" />";

		/// <summary>
		/// Wraps the given layers and entities in a Strangschema root and always writes the same
		/// file in _folder.
		/// </summary>
		private IDwgDocument Öffne(string inhalt)
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\">" + inhalt + "</Drawing>");
			var document = (IDwgDocument)_host.OpenDrawing(fileName);
			// A failed open returns null, and passing _output as the message shows the start's own
			// report of why.
			Assert.True(document != null, _output.ToString());
			return document;
		}

		[Fact]
		public void TheTradeRegistersOnDrawingOpen()
		{
			var document = Öffne(Kaltwasserleitung);

			Assert.Contains("Plug-in geladen: Trinkwasserplugin (Talrovel.Studio.Trinkwasser.Views)", _output.ToString());
			// The controller comes from the container of TrinkwasserGewerk.Gewerk, not the
			// document's container; right after opening it is expected to be UnBerechnet.
			var controller = document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<IBerechnungsController>();
			Assert.Equal(AuslegungsStatus.UnBerechnet, controller.AuslegungsStatus);
		}

		/// <summary>Runs the command lines; the result and the layout manager's model are kept by the test.</summary>
		private string Führe(params string[] befehle)
		{
			// Lines are joined with "\n" plus a trailing "\n" so the last command is a complete
			// line; Run reads them in order, so a command that asks for input takes the line after
			// it.
			_host.Run(new StringReader(string.Join("\n", befehle) + "\n"));
			return _output.ToString();
		}

		/// <summary>
		/// The typed form of the toolbar click that switches to the calculation perspective, which
		/// some commands below need.
		/// </summary>
		private void BerechnenPerspektive() => Führe("Panel Berechnen");

		[Fact]
		public void EditPotableWaterOptionsOpensTheOptionsEditorAndStartPotableWaterDimensioningOptionsWizardRunsTheWizard()
		{
			Öffne(Kaltwasserleitung);

			// Both commands run in one Run, and each must report its own "ausgeführt" line.
			var ausgabe = Führe("EditPotableWaterOptions", "StartPotableWaterDimensioningOptionsWizard");
			Assert.Contains("Befehl EditPotableWaterOptions ausgeführt.", ausgabe);
			Assert.Contains("Befehl StartPotableWaterDimensioningOptionsWizard ausgeführt.", ausgabe);
		}

		/// <summary>A tap of the symbol library at the point (its one connection).</summary>
		private static string Zapfstelle(string handle, string punkt) =>
			$"<BlockReference Handle=\"{handle}\" Layer=\"KW\" Block=\"TW_ZAPF\" Position=\"{punkt}\"><Data Name=\"SymbolId\" Value=\"TW_ZAPF\" /><Data Name=\"Connection.A1\" Value=\"{punkt}\" /></BlockReference>";

		[Fact]
		public void RecalculateResultsCapturesTheDrawnTapAndCalculatesTheNumberedSections()
		{
			// The pipe ends at 3,0,0 and the tap's only connection A1 lies at that same point, so
			// pipe and tap are joined.
			var document = Öffne(Kaltwasserleitung + Zapfstelle("2", "3,0,0"));

			Assert.Contains("Befehl RecalculateResults ausgeführt.", Führe("RecalculateResults"));
			var controller = document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<IBerechnungsController>();
			Assert.Equal(AuslegungsStatus.Berechnet, controller.AuslegungsStatus);
			// Sorting by TeilstreckenId makes the comparison below independent of the order the
			// result lists its sections in.
			var teilstrecken = controller.TryGetZuletztBerechnetesAuslegungsErgebnis().Teilstrecken.OrderBy(t => t.TeilstreckenId).ToArray();
			// Section 1 is the pipe with handle 1 and length 3.0 m (from 0,0 to 3,0); section 2 is
			// the tap with handle 2 and length 0.0.
			Assert.Equal(new[] { ("1", "1", 3.0), ("2", "2", 0.0) }, teilstrecken.Select(t => (t.TeilstreckenId, t.Name, t.Länge.InMeter)));
			Assert.Equal(new[] { "1", "2" }, teilstrecken.Select(t => t.Merkmale.TeilstreckenId));
			// The tap's section is expected to hold exactly one part, of type AuslaufVentilPwc.
			Assert.IsType<Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher.AuslaufVentilPwc>(teilstrecken[1].Bauteile.Single());
		}

		[Fact]
		public void WithoutALicenceTheCalculationRefusesASecondConsumer()
		{
			// A second pipe from 0,0,0 to 0,2,0 with a tap at its end gives the network two
			// consumers, which the calculation is expected to refuse.
			var document = Öffne(Kaltwasserleitung + Zapfstelle("2", "3,0,0") + "<Line Handle=\"3\" Layer=\"KW\" Start=\"0,0,0\" End=\"0,2,0\" />" + Zapfstelle("4", "0,2,0"));

			Assert.Contains("Befehl RecalculateResults abgebrochen: AuslegungAbgebrochenException: FließwegAnzahlÜberschreitetLizenz: 2, 1", Führe("RecalculateResults"));
			var controller = document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<IBerechnungsController>();
			// An aborted calculation must leave the status at UnBerechnet.
			Assert.Equal(AuslegungsStatus.UnBerechnet, controller.AuslegungsStatus);
		}

		[Fact]
		public void ADrawingThatCannotBeCapturedIsNotCalculated()
		{
			// A block whose symbol the library lacks.
			var document = Öffne(Kaltwasserleitung + "<BlockReference Handle=\"2\" Layer=\"KW\" Block=\"X\" Position=\"3,0,0\"><Data Name=\"SymbolId\" Value=\"UNBEKANNT\" /><Data Name=\"Connection.A1\" Value=\"3,0,0\" /></BlockReference>");

			// A block whose SymbolId the library lacks makes the capture fail, and the abort is
			// expected to name FatalServiceException.
			Assert.Contains("Befehl RecalculateResults abgebrochen: FatalServiceException: ZeichnungKonnteNichtErfasstWerden", Führe("RecalculateResults"));
			Assert.Equal(AuslegungsStatus.UnBerechnet, document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<IBerechnungsController>().AuslegungsStatus);
		}

		[Fact]
		public void ShowBalanceLabelReplacesTheOldLabels()
		{
			// Text 8 has the form of an old balance label ("KrGes: …") with a very small height;
			// text 9 is an ordinary room text.
			var document = Öffne(Kaltwasserleitung
				+ "<Text Handle=\"8\" Layer=\"0\" Value=\"KrGes: 1 hPa\" Position=\"1,1,0\" Height=\"0.032345\" />"
				+ "<Text Handle=\"9\" Layer=\"0\" Value=\"Raum 1\" Position=\"1,2,0\" Height=\"0.2\" />");

			// After the command, handle 8 is expected to be gone while the pipe 1 and the room
			// text 9 remain.
			Assert.Contains("Befehl ShowBalanceLabel ausgeführt.", Führe("ShowBalanceLabel"));
			// Without circulation circuits or regulating valves in the result no new label is written.
			Assert.Equal(new[] { "1", "9" }, document.CadDocument.CadObjects.Select(o => (string)o.Handle));
		}

		[Fact]
		public void ShowTeilstreckenDruckverlustOpensItsDialogInTheCalculationPerspective()
		{
			Öffne(Kaltwasserleitung);
			// Switches to the calculation perspective before the dialog command runs.
			BerechnenPerspektive();

			// The dialog is built; WPF's window is not there under Mono.
			Assert.Contains("Befehl ShowTeilstreckenDruckverlust abgebrochen: MissingMethodException: Method not found: void System.Windows.Window.Show()", Führe("ShowTeilstreckenDruckverlust"));
		}

		[Fact]
		public void SetFirstSetStatAndSetThermSetTheBalancingDefaults()
		{
			Öffne(Kaltwasserleitung);

			// Each input box takes the next typed line.
			Führe("SetFirst", "75", "SetStat", "75", "SetTherm", "75");
			// The typed 75 for SetFirst is expected as the fraction 0.75, while SetStat and
			// SetTherm keep 75 as a pressure in hPa.
			Assert.Equal(0.75, HydraulischerAbgleichRegel.MaximalerDruckVerlustProVentilProzentualerAnteilVersuch1);
			// These are static fields of HydraulischerAbgleichRegel, so the values stay set for
			// the rest of the test process.
			Assert.Equal(75, HydraulischerAbgleichRegel.DefaultMaximalerDruckverlustProVentilStatisch.InHPa, 6);
			Assert.Equal(75, HydraulischerAbgleichRegel.DefaultMaximalerDruckverlustProVentilThermisch.InHPa, 6);

			// An entry that is not a whole number leaves the defaults as they are.
			Führe("SetFirst", "viel", "SetStat", "viel", "SetTherm", "viel");
			// "viel" is not a whole number, so all three values must still equal what the first
			// run set.
			Assert.Equal(0.75, HydraulischerAbgleichRegel.MaximalerDruckVerlustProVentilProzentualerAnteilVersuch1);
			Assert.Equal(75, HydraulischerAbgleichRegel.DefaultMaximalerDruckverlustProVentilStatisch.InHPa, 6);
			Assert.Equal(75, HydraulischerAbgleichRegel.DefaultMaximalerDruckverlustProVentilThermisch.InHPa, 6);
		}

		[Fact]
		public void EditNutzungseinheitenAddsTheUnitAndMakesTheResultOutOfDate()
		{
			var document = Öffne(Kaltwasserleitung);
			var gewerkContainer = document.GetGewerkContainer(TrinkwasserGewerk.Gewerk);
			// Registered in the host container before the command runs: the command gets this
			// dialog, whose ShowDialog adds "Wohnung 1" and returns true without any window.
			_host.UnityContainer.RegisterInstance<INutzungseinheitenDialog>(new NeueNutzungseinheit("Wohnung 1"));
			// A calculation runs before the edit; the test then expects UnBerechnet after the
			// units are changed.
			Führe("RecalculateResults");

			Assert.Contains("Befehl EditNutzungseinheitenCommand ausgeführt.", Führe("EditNutzungseinheitenCommand"));
			// The unit list is resolved from the trade container as ICollection<Nutzungseinheit>
			// and must hold only the new unit.
			Assert.Equal(new[] { "Wohnung 1" }, gewerkContainer.Resolve<ICollection<Nutzungseinheit>>().Select(n => n.Name));
			Assert.Equal(AuslegungsStatus.UnBerechnet, gewerkContainer.Resolve<IBerechnungsController>().AuslegungsStatus);
		}

		[Fact]
		public void PrintTrinkwasserReportPreviewsAndDesignTrinkwasserReportHandsTheReportToTheLayoutManager()
		{
			Öffne(Kaltwasserleitung);
			BerechnenPerspektive();
			var vorschau = Path.Combine(Path.GetTempPath(), "TrinkwasserReportModel.preview.txt");
			// Deleting the preview first means the File.Exists check below can only pass if this
			// run wrote it.
			File.Delete(vorschau);

			// Calculation, print preview and design run in that order in one Run.
			var ausgabe = Führe("RecalculateResults", "PrintTrinkwasserReport", "DesignTrinkwasserReport");
			Assert.Contains("Befehl PrintTrinkwasserReport ausgeführt.", ausgabe);
			Assert.Contains("Befehl DesignTrinkwasserReport ausgeführt.", ausgabe);
			Assert.True(File.Exists(vorschau));
			// DesignTrinkwasserReport is expected to hand a TrinkwasserReportModel to the
			// registered layout manager.
			var reportModel = Assert.IsType<TrinkwasserReportModel>(_layoutManager.ReportModel);
			Assert.Equal("1", reportModel.Optionen.FließwegFilter);
			// Refresh is called before the sections are read, and only section 1 is expected
			// afterwards.
			reportModel.Refresh();
			Assert.Equal(new[] { "1" }, reportModel.Teilstrecken.Select(t => t.TeilstreckenId));
		}

		[Fact]
		public void PrintTrinkwasserReportPreviewsTheLayoutDesignTrinkwasserReportKeeps()
		{
			// The host's layout manager: its layouts in the user's configuration folder.
			_host.UnityContainer.RegisterType<Talrovel.Common.Printing.UI.IPrintServiceUI, Talrovel.Core.Produktdaten.Reporting.Services.PrintServiceUI>(new ContainerControlledLifetimeManager());
			Öffne(Kaltwasserleitung);
			BerechnenPerspektive();
			// The layout file lies under the user configuration folder in Reports, named after the
			// report model.
			var layout = Path.Combine(_host.UnityContainer.Resolve<Talrovel.Common.Services.Contracts.Configuration.IApplicationFolders>().UserConfigDirectory, "Reports", "TrinkwasserReportModel.lst");
			// Deleting the design marker makes the File.Exists check below prove that
			// DesignTrinkwasserReport wrote it in this run.
			File.Delete(layout + ".design.txt");

			// Design runs before Print here, so the print preview is expected to name the layout
			// that the design step kept.
			var ausgabe = Führe("RecalculateResults", "DesignTrinkwasserReport", "PrintTrinkwasserReport");

			Assert.True(File.Exists(layout + ".design.txt"), ausgabe);
			// The preview file starts with the layout path as its project, followed by a space.
			Assert.StartsWith("[export Preview] project=" + layout + " ", File.ReadAllText(Path.Combine(Path.GetTempPath(), "TrinkwasserReportModel.preview.txt")));
		}


		/// <summary>The layout manager of the report engine: keeps the report model it was handed.</summary>
		private class LayoutManager : Talrovel.Common.Printing.UI.IPrintServiceUI
		{
			/// <summary>
			/// Only VerwalteReportLayouts sets this, and the last model handed over replaces any
			/// earlier one.
			/// </summary>
			public object ReportModel { get; private set; }
			public void VerwalteReportLayouts(object reportModel) => ReportModel = reportModel;
		}

		/// <summary>
		/// An INutzungseinheitenDialog that shows no window: it adds a unit named _name through the
		/// view model and reports the dialog as confirmed.
		/// </summary>
		private class NeueNutzungseinheit : INutzungseinheitenDialog
		{
			private readonly string _name;
			public NeueNutzungseinheit(string name) => _name = name;
			public bool? ShowDialog(NutzungseinheitenEditorViewModel viewModel)
			{
				viewModel.NeueNutzungseinheit(_name);
				return true;
			}
		}
	}
}
