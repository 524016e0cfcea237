/*
 * Opens the report layout manager for the simulation report. GetUserInput builds a report service
 * through StudioSimulationsReportPrintService, creates a simulation report model while reporting
 * progress to the injected indicator, sets one filter option and passes the model to the print UI.
 * ExecuteNonInteractive is empty, so all of the work happens while input is gathered.
 */
using Talrovel.Common.Printing.UI;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Reporting.Simulation.ReportModels;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    [CommandRegistration("DesignSimulationReportCommand", CommandAdapterType = typeof(Adapters.IsSimulationReportAvailable))]
    public class DesignSimulationReportCommand : StudioCommand
    {
        private readonly StudioSimulationsReportPrintService _studioPrintService;
        private readonly IPrintServiceUI _printService;
        private readonly IProgressIndicator _progressIndicator;

        public DesignSimulationReportCommand(StudioSimulationsReportPrintService studioPrintService, IPrintServiceUI printService, IProgressIndicator progressIndicator)
        {
            _studioPrintService = studioPrintService;
            _printService = printService;
            _progressIndicator = progressIndicator;
        }

        public override void ExecuteNonInteractive()
        {
        }

        public override bool GetUserInput()
        {
            var reportService = _studioPrintService.CreatePrintService();

            ProgressManager progressManager = new ProgressManager();
            // Progress events raised while the model is built go to the indicator's default
            // handler.
            progressManager.Progress += _progressIndicator.DefaultProgressEventHandler;

            SimulationReportModel reportModel = reportService.CreateSimulationReportModel(progressManager);

            // A null model aborts the command, and the layout manager is not opened.
            if (reportModel == null)
            {
                return false;
            }

            // The option is set after the model is created and before it is handed on, so the
            // layout manager receives the model with this filter value.
            reportModel.Optionen.FließwegFilter = "1";

            _printService.VerwalteReportLayouts(reportModel);

            return true;
        }
    }
}
