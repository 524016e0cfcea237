/*
 * Exercises the drinking-water simulation plug-in through the inherited host. Each test opens a
 * drawing with one calculation-relevant cold-water pipe, optionally with a water heater,
 * calculates it with RecalculateResults, and then opens the Simulieren panel, whose perspective
 * builds the simulation model from that result, so this order is required. Commands are fed
 * through Führe and checked by their console lines and by the SimulationViewModel resolved from
 * the document's container. Two nested classes are registered in the host container for the report
 * test: one records the report model it is handed, and the other is a manufacturer repository with
 * no manufacturers.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the drinking-water simulation plug-in (039) through the start.</summary>
	[Collection("Console")]
	public class SimulationPluginJobs : StartJobs
	{
		// A water heater at the end of the cold-water pipe.
		private const string Wassererwärmer = "<BlockReference Handle=\"7\" Layer=\"KW\" Block=\"TWE\" Position=\"3,0,0\"><Data Name=\"SymbolId\" Value=\"TWE\" /><Data Name=\"Connection.A1\" Value=\"3,0,0\" /></BlockReference>";

		private IDwgDocument Öffne(string weitere = "")
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			// Pipe 1 runs from 0,0,0 to 3,0,0 on the calculation-relevant layer KW. A heater
			// passed in sits at the pipe's end.
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\"><Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" Berechnungsrelevant=\"true\" /><Line Handle=\"1\" Layer=\"KW\" Start=\"0,0,0\" End=\"3,0,0\" />" + weitere + "</Drawing>");
			// The document is cast to IDwgDocument so that tests can reach its UnityContainer and
			// CAD objects.
			var document = (IDwgDocument)_host.OpenDrawing(fileName);
			Assert.True(document != null, _output.ToString());
			return document;
		}

		private string Führe(params string[] zeilen)
		{
			// Returns the whole accumulated output, including earlier commands of the same test.
			_host.Run(new StringReader(string.Join("\n", zeilen) + "\n"));
			return _output.ToString();
		}

		/// <summary>The trade toolbar's "Simulieren" panel, picked as the user picks it.</summary>
		private void SimulierenPanel() => _host.Run(new StringReader("Panel Simulieren\n"));

		[Fact]
		public void TheSimulationCommandsWaitForASimulationPerspective()
		{
			Öffne();

			// The plug-in is loaded, but without the simulation perspective both commands report
			// that they are unavailable.
			var output = Führe("StartSimulation", "LoadSimulation");

			Assert.Contains("Plug-in geladen: Talrovel.Studio.Hydraulic.Simulation (Talrovel.Studio.Hydraulic.Simulation)", output);
			Assert.Contains("Befehl StartSimulation ist zur Zeit nicht verfügbar.", output);
			Assert.Contains("Befehl LoadSimulation ist zur Zeit nicht verfügbar.", output);
		}

		[Fact]
		public void TheSimulierenPanelOpensTheCirculationPerspectiveWhereTheResultIsSimulatedSavedAndLoaded()
		{
			var document = Öffne();
			Führe("RecalculateResults");
			SimulierenPanel();
			var datei = Path.Combine(_folder, "netz.dcs");

			// The perspective's activation has turned the result into the simulation model.
			var output = Führe("ResetSimulation", "SaveSimulation", datei);

			Assert.Equal("SimulierenZirkulationPerspective", _host.UnityContainer.Resolve<Talrovel.Studio.Engine.Perspectives.IPerspectiveController>().ActivePerspective.Id);
			// The core reference is kept, and the later checks after StartSimulation read this
			// same object.
			var core = document.UnityContainer.Resolve<SimulationViewModel>().SimulationCore;
			Assert.NotNull(core.GetModel());
			Assert.False(core.IsSimulated, output);
			Assert.True(File.Exists(datei), output);

			Führe("StartSimulation");
			Assert.True(core.IsSimulated, _output.ToString());

			// A model file with a water heater: loaded, simulated, its heater selected.
			File.WriteAllText(datei, "<dcs><Boilers><Boiler><Id>B1</Id><Handle>7</Handle></Boiler></Boilers></dcs>");
			Assert.Contains("Befehl LoadSimulation ausgeführt.", Führe("LoadSimulation", datei));
			Assert.Equal("B1", document.UnityContainer.Resolve<SimulationViewModel>().SelectedBoiler.Id);
		}

		[Fact]
		public void TheFlushingValveAndViewCommandsRunInTheSimulationPerspective()
		{
			var document = Öffne();
			Führe("RecalculateResults");
			SimulierenPanel();

			// All six commands run in one input, and each is expected to report its own completion
			// line.
			var output = Führe("SimulationFullFlushing", "SimulationStopFlushing", "SimulationGlobalValveAdjustment", "SimulationShowDiff",
				"SimulationShowProjectStatistic", "EditSimulationProjectSettings");

			foreach (var befehl in new[] { "SimulationFullFlushing", "SimulationStopFlushing", "SimulationGlobalValveAdjustment", "SimulationShowDiff", "SimulationShowProjectStatistic", "EditSimulationProjectSettings" })
			{
				Assert.Contains("Befehl " + befehl + " ausgeführt.", output);
			}
		}

		[Fact]
		public void TheSimulationReportIsOfferedForASimulatedHeaterPrintedAndHandedToTheLayoutManager()
		{
			var layoutManager = new LayoutManager();
			// Registered in the host container before the drawing opens, so the print step hands
			// its report model to this recorder.
			_host.UnityContainer.RegisterInstance<Talrovel.Common.Printing.UI.IPrintServiceUI>(layoutManager);
			_host.UnityContainer.RegisterInstance<Talrovel.Material.Articles.Contract.Repositories.IManufacturerRepository>(new Hersteller());
			var document = Öffne();
			Führe("RecalculateResults");
			SimulierenPanel();
			var datei = Path.Combine(_folder, "netz.dcs");

			// Without a heater or flushing system there is nothing to report.
			Assert.Contains("Befehl DesignSimulationReportCommand ist zur Zeit nicht verfügbar.", Führe("StartSimulation", "DesignSimulationReportCommand"));

			// A boiler entry, even without a handle, is enough to make the report available after
			// loading.
			File.WriteAllText(datei, "<dcs><Boilers><Boiler><Id>B1</Id></Boiler></Boilers></dcs>");
			var output = Führe("LoadSimulation", datei, "DesignSimulationReportCommand", "SimulationPrint");

			Assert.Contains("Befehl DesignSimulationReportCommand ausgeführt.", output);
			Assert.Contains("Befehl SimulationPrint ausgeführt.", output);
			// SimulationPrint hands a SimulationReportModel to the layout manager, which keeps it.
			Assert.IsType<Talrovel.Core.Hydraulic.Reporting.Simulation.ReportModels.SimulationReportModel>(layoutManager.ReportModel);
		}

		[Fact]
		public void SimulatePipeNetwork2SimulatesTheCalculatedNetworkAndSelectsItsWaterHeater()
		{
			var document = Öffne(Wassererwärmer);
			Führe("RecalculateResults");
			SimulierenPanel();

			var output = Führe("SimulatePipeNetwork2");

			Assert.Contains("Befehl SimulatePipeNetwork2 ausgeführt.", output);
			var simulation = document.UnityContainer.Resolve<SimulationViewModel>();
			Assert.True(simulation.SimulationCore.IsSimulated, output);
			// The heater block's handle 7 becomes the handle of the selected boiler.
			Assert.Equal("7", simulation.SelectedBoiler.Handle);
		}

		[Fact]
		public void SimulatePipeNetwork2SimulatesANetworkWithoutAWaterHeater()
		{
			var document = Öffne();
			Führe("RecalculateResults");
			SimulierenPanel();

			var output = Führe("SimulatePipeNetwork2");

			Assert.Contains("Befehl SimulatePipeNetwork2 ausgeführt.", output);
			var simulation = document.UnityContainer.Resolve<SimulationViewModel>();
			Assert.True(simulation.SimulationCore.IsSimulated, output);
			// Without a heater in the drawing, the simulation still runs but leaves no boiler
			// selected.
			Assert.Null(simulation.SelectedBoiler);
		}

		[Fact]
		public void TheSimulationIsRebuiltFromTheNewResultWhenThePerspectiveIsOpenedAgain()
		{
			var document = Öffne(Wassererwärmer);
			Führe("RecalculateResults");
			SimulierenPanel();
			// The core is captured once and read again after reopening.
			var core = document.UnityContainer.Resolve<SimulationViewModel>().SimulationCore;
			Assert.Equal("7", core.Boilers.Single().Handle);

			// The water heater is erased; the result calculated anew on the way back has none.
			var objekte = document.CadDocument.Drawing.CadObjects;
			// The heater is erased through its handle 7 directly in the CAD objects.
			objekte.Erase(objekte.GetCadObject(new Talrovel.Core.CadApi.CadHandle("7")));
			Führe("Panel Berechnen");
			SimulierenPanel();

			// The same core object is simulated again and now has no boilers, so it is rebuilt in
			// place rather than replaced.
			Assert.True(core.IsSimulated, _output.ToString());
			Assert.Empty(core.Boilers);
		}

		private class Hersteller : Talrovel.Material.Articles.Contract.Repositories.IManufacturerRepository
		{
			/// <summary>
			/// Always returns no manufacturers.
			/// </summary>
			public System.Collections.Generic.IEnumerable<Talrovel.Material.Articles.Contract.Model.Manufacturer> GetManufacturers() => Enumerable.Empty<Talrovel.Material.Articles.Contract.Model.Manufacturer>();
			/// <summary>
			/// Returns null for any id.
			/// </summary>
			public Talrovel.Material.Articles.Contract.Model.Manufacturer TryGetManufacturer(string herstellerId) => null;
		}

		/// <summary>The layout manager of the report engine: keeps the report model it was handed.</summary>
		private class LayoutManager : Talrovel.Common.Printing.UI.IPrintServiceUI
		{
			/// <summary>
			/// Only VerwalteReportLayouts sets this, to the last model it was handed.
			/// </summary>
			public object ReportModel { get; private set; }
			public void VerwalteReportLayouts(object reportModel) => ReportModel = reportModel;
		}
	}
}
