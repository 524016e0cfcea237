/*
 * Builds the simulation print report off the UI thread and shows it in an overlay viewer.
 * PrepareOverlayViewerAsync runs CreatePrintReportModel on a thread-pool task. That method creates
 * a report service and the master report model and keeps both in fields for CreatePreviewControl.
 * While the model is built, DoEvents thins out progress events and waits briefly on the UI
 * dispatcher.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Threading;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.UI;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Reporting.Simulation;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.Commands.Reporting;
using Talrovel.Studio.Services;


namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    [CommandRegistration("SimulationPrint", CommandAdapterType = typeof(Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters.IsSimulationReportAvailable))]
    public class SimulationPrintCommand : OverlayViewerCommand
    {
        private SimulationReportService _reportService;

        private readonly StudioSimulationsReportPrintService _studioPrintService;

        private readonly IProjectServices _projectServices;
        private readonly StudioConfigurationCommandsProvider _studioConfigurationCommandsProvider;

        private ReportModel _masterReportModel;

        private int _lastProgressValue;
        private readonly Dispatcher _uiDispatcher;

        public SimulationPrintCommand(StudioSimulationsReportPrintService studioPrintService, IProjectServices projectServices, StudioConfigurationCommandsProvider studioConfigurationCommandsProvider)
        {
            _studioPrintService = studioPrintService;
            _projectServices = projectServices;
            _studioConfigurationCommandsProvider = studioConfigurationCommandsProvider;
            // The dispatcher is captured here so the worker thread can reach the UI thread later.
            // Application.Current must exist when the command is constructed.
            _uiDispatcher = System.Windows.Application.Current.Dispatcher;

            IsExecutedAsync = true;
            // The base indicator is off because CreatePrintReportModel opens its own indicator
            // with ProgressIndicator.Show.
            ShowProgressIndicator = false;
        }

        protected override Task<bool> PrepareOverlayViewerAsync()
        {
           return Task.Run(() => CreatePrintReportModel());
        }

        protected bool CreatePrintReportModel()
        {
            using(ProgressIndicator.Show("Simulationsreport drucken..."))
            {
            _reportService = _studioPrintService.CreatePrintService();
            _reportService.Progress += ProgressIndicator.DefaultProgressEventHandler;
                 try
                {
                    // DoEvents is attached only while the model is created, and finally removes it
                    // even if CreateReportModel throws. The default handler added above stays
                    // attached to the service.
                    _reportService.Progress += DoEvents;
                   _masterReportModel = _reportService.CreateReportModel(() => _projectServices.ActiveProject.LadeProjektDeckblatt());
                   return true;

                }
                finally 
                {
                    _reportService.Progress -= DoEvents;
                }
            }
        }

        protected void DoEvents(object sender, ProgressEvent e)
        {
            // The gap is 5 percent of the maximum. For example, with ProgressMaximum 200 the gap
            // is 10, so after a pump at 11 the next pump comes above 21. A maximum of exactly 100
            // pumps on every event. Reaching the maximum resets the last value to 0.
            var ignoreProgressValue = e.ProgressMaximum * 5 / 100.0;

            if (e.ProgressMaximum == 100 || ((e.ProgressValue < e.ProgressMaximum) && e.ProgressValue > (_lastProgressValue + ignoreProgressValue)))
            {
                _lastProgressValue = e.ProgressValue == e.ProgressMaximum ? 0 : e.ProgressValue;

                // Invoke blocks the worker until an empty action runs at Background priority,
                // which happens only after higher-priority queued UI work is handled.
                _uiDispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));

                return;
            }

            if (e.ProgressMaximum == e.ProgressValue)
            {
                _lastProgressValue = 0;
            }
        }

        protected override IDisposable CreatePreviewControl()
        {
            // Returns null until CreatePrintReportModel has stored both the service and the model.
            return _masterReportModel == null || _reportService == null ? null : _reportService.CreatePreviewControl(_masterReportModel, _studioConfigurationCommandsProvider.EditProjektDeckblattOhnePostleitzahl, _studioConfigurationCommandsProvider.EditApplicationDataHandler);
        }
    }
}
