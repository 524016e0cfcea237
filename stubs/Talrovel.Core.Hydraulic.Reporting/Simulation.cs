// Stand-in for the hydraulic kernel's simulation report Talrovel.Core.Hydraulic.Reporting.Simulation, as the
// simulation plug-in (039) calls it: the print service (the project's List & Label print service, 011), the report
// model of a simulation, its options, their presets repository, editor view model and editor control.
using System;
using System.Windows.Controls;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.Printing.ListAndLabel.Services;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Reporting.Simulation.ReportModels;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Printing.Reporting;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;
using Talrovel.Core.Simulation;
using Talrovel.Material.Articles.Contract.Repositories;

namespace Talrovel.Core.Hydraulic.Reporting.Simulation.ReportOptions
{
	/// <summary>The options of the simulation report.</summary>
	public partial class SimulationReportOptions : ReportOptionen
	{
		/// <summary>The flow paths the report shows ("1": the first).</summary>
		public string FließwegFilter { get; set; }
	}

	public partial class SimulationReportOptionsRepository : IPresetsRepository<SimulationReportOptions>
	{
		public SimulationReportOptions CreateDefault() => new SimulationReportOptions();
	}

	public partial class SimulationReportOptionsEditorViewModel : Talrovel.Common.ViewModels.ViewModelWithModel
	{
	}
}

namespace Talrovel.Core.Hydraulic.Reporting.Simulation.Views.Controls
{
	public partial class SimulationReportOptionsEditorControl : UserControl
	{
	}
}

namespace Talrovel.Core.Hydraulic.Reporting.Simulation.ReportModels
{
	using Talrovel.Core.Hydraulic.Reporting.Simulation.ReportOptions;

	/// <summary>The simulation report of a simulated model.</summary>
	public partial class SimulationReportModel : ReportModel
	{
		public SimulationReportModel(SimulationCore simulationCore, Func<ProjektDeckblatt> projektDeckblattFactory)
		{
			SimulationCore = simulationCore;
			ProjektDeckblattFactory = projektDeckblattFactory;
			Optionen = new SimulationReportOptions();
		}

		public new SimulationReportOptions Optionen
		{
			get => (SimulationReportOptions)base.Optionen;
			set => base.Optionen = value;
		}

		public SimulationCore SimulationCore { get; }

		// Not a report field (the report engine would walk the delegate's method and assembly).
		[System.ComponentModel.Browsable(false)]
		public Func<ProjektDeckblatt> ProjektDeckblattFactory { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Reporting.Simulation
{
	/// <summary>Builds the simulation report and its preview.</summary>
	public partial class SimulationReportService : KernelReportPrintService
	{
		private readonly SimulationCore _simulationCore;

		public SimulationReportService(IPrintService printService, IMaterialRepository materialRepository, IManufacturerRepository manufacturerRepository, string tempDirectory, SimulationCore simulationCore)
			: base(printService)
		{
			_simulationCore = simulationCore;
		}

		public static IPrintService CreatePrintService(string applicationConfigDirectory, string userConfigDirectory, string defaultOptionsDirectory, string tempDirectory,
			string privateDocumentsDirectory, Func<SeitenLayoutOptionen> seitenLayoutOptionenFactory, IVariableEnvironmentProvider variableEnvironmentProvider,
			IProgressVisualizer progressVisualizer, IUserDataRepository userDataRepository, SimulationCore simulationCore)
			=> CreateListLabelPrintService(tempDirectory, userConfigDirectory, seitenLayoutOptionenFactory, variableEnvironmentProvider, progressVisualizer);

		public SimulationReportModel CreateSimulationReportModel(ProgressManager progressManager) => new SimulationReportModel(_simulationCore, () => new ProjektDeckblatt());

		public ReportModel CreateReportModel(Func<ProjektDeckblatt> projektDeckblattFactory) => new SimulationReportModel(_simulationCore, projektDeckblattFactory);
	}
}
