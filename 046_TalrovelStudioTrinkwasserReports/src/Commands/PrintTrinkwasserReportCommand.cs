/*
 * Visible command that prepares a drinking-water report in the background and then shows it in an
 * overlay viewer. PrepareOverlayViewerAsync runs CreatePrintReportModel on a thread-pool task.
 * That method creates the print service and builds the master report model from the last
 * calculated result and a deferred cover-sheet loader, then stores both in fields.
 * CreatePreviewControl later reads those fields and returns null if either is unset. While the
 * model is built, DoEvents pumps the UI dispatcher at intervals so the UI can process queued work.
 */
namespace Talrovel.Studio.Trinkwasser.Reports.Commands
{
    using Talrovel.Common.Printing.Contracts;
    using Talrovel.Common.Printing.UI;
    using Talrovel.Common.UiServices.Progress;
    using Talrovel.Core.Hydraulic.Reporting.PotableWater;
    using Talrovel.Studio.Engine.CommandModel;
    using Talrovel.Studio.Engine.Commands.Reporting;
    using Talrovel.Studio.Hydraulic.Shared.Contracts;
    using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;
    using Talrovel.Studio.Services;
    using System;
    using System.Threading.Tasks;
    using System.Windows.Threading;

    [CommandRegistration(
        "PrintTrinkwasserReport", 
        new Type[] { }, 
        Hidden = false, 
        CommandAdapterType = typeof(IsDokumentationAdapter))]
    public class PrintTrinkwasserReportCommand
        : OverlayViewerCommand
    {
        // Assigned by CreatePrintReportModel on the worker thread and read by
        // CreatePreviewControl; null until preparation has run.
        private TrinkwasserReportPrintService _printService;
        private readonly StudioTrinkwasserReportPrintService _studioPrintService;
        private readonly IProjectServices _projectServices;
        private readonly IBerechnungsController _berechnungsController;
        // Built together with _printService; stays null if CreateReportModel throws or returns
        // null.
        private ReportModel _masterReportModel;
        private readonly StudioConfigurationCommandsProvider _studioConfigurationCommandsProvider;
        // Progress value at which DoEvents last pumped the dispatcher; reset to 0 whenever a run
        // reaches its maximum.
        private int _lastProgressValue;
        private readonly Dispatcher _uiDispatcher;

        public PrintTrinkwasserReportCommand(
            StudioTrinkwasserReportPrintService studioPrintService,
            IProjectServices projectServices,
            IBerechnungsController berechnungsController,
            StudioConfigurationCommandsProvider studioConfigurationCommandsProvider)
        {
            _studioPrintService = studioPrintService;
            _projectServices = projectServices;
            _berechnungsController = berechnungsController;
            _studioConfigurationCommandsProvider = studioConfigurationCommandsProvider;

            // Application.Current.Dispatcher is read once here, so DoEvents, which runs on the
            // pool thread, can marshal onto the application's dispatcher.
            _uiDispatcher = System.Windows.Application.Current.Dispatcher;
            IsExecutedAsync = true;
            // The generic indicator is switched off; CreatePrintReportModel opens its own titled
            // indicator instead.
            ShowProgressIndicator = false;
        }

        protected override System.Threading.Tasks.Task<bool> PrepareOverlayViewerAsync()
        {
            // Task.Run moves model creation off the calling thread; the task yields true unless
            // CreatePrintReportModel throws.
            return Task.Run(CreatePrintReportModel);
        }

        private bool CreatePrintReportModel()
        {
            using (ProgressIndicator.Show("Trinkwasserreport drucken..."))
            {
                _printService = _studioPrintService.CreatePrintService();
                _printService.Progress += ProgressIndicator.DefaultProgressEventHandler;
                // The cover-sheet load of the active project is wrapped in a delegate and passed
                // on, not run at this point.
                var projectDataTask = new GetProjectData(() =>
                {
                    return _projectServices.ActiveProject.LadeProjektDeckblatt();
                });

                try
                {
                    // DoEvents listens only while CreateReportModel runs; the finally block
                    // unsubscribes it even if that call throws, so later progress from the same
                    // service never pumps the dispatcher.
                    _printService.Progress += DoEvents;
                    _masterReportModel = _printService.CreateReportModel(_berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis(), projectDataTask);
                }
                finally
                {
                    _printService.Progress -= DoEvents;
                }
            }

            // True is returned even when the model came back null; that case is caught in
            // CreatePreviewControl.
            return true;
        }

        protected void DoEvents(object sender, ProgressEvent e)
        {
            // The pump interval is 5% of the maximum. With a maximum of 400 the step is 20: from a
            // last value of 0, value 21 pumps and stores 21, then 30 does not pump because it is
            // not above 41. A maximum of exactly 100 pumps on every event.
            var stepSize = (e.ProgressMaximum * 5d) / 100d;
            if (e.ProgressMaximum == 100 ||
                e.ProgressValue < e.ProgressMaximum && e.ProgressValue > _lastProgressValue + stepSize)
            {
                // When the maximum is 100 and the value reaches it, this branch resets to 0. For
                // any other maximum, reaching it fails the value < maximum test and the else
                // branch does the reset.
                _lastProgressValue = (e.ProgressValue == e.ProgressMaximum) ? 0 : e.ProgressValue;

                // Use DispatcherPriority.Background to allow other UI events to pass through the message pump.
                _uiDispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
            }
            else if (e.ProgressMaximum == e.ProgressValue)
            { 
                _lastProgressValue = 0;
            }
        }

        protected override IDisposable CreatePreviewControl()
        {
            // Either field is null when preparation threw or produced no model, and no preview is
            // built then.
            if (_masterReportModel == null || _printService == null)
            {
                return null;
            }

            return _printService.CreatePreviewControl(
                _masterReportModel,
                _studioConfigurationCommandsProvider.EditProjektDeckblattOhnePostleitzahl,
                _studioConfigurationCommandsProvider.EditApplicationDataHandler);
        }
    }
}
