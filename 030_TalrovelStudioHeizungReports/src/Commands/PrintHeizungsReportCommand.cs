/*
 * Visible command that builds the heating report model on a worker thread and then shows it in an
 * overlay preview, with edit hooks for the cover sheet and application data.
 * PrepareOverlayViewerAsync runs CreatePrintReportModel through Task.Run. That method stores the
 * print service and the model in fields that CreatePreviewControl reads later, so preparation must
 * finish first. While the model is built, DoEvents throttles progress events and pumps the UI
 * dispatcher so the progress display can repaint.
 */
using System.Threading.Tasks;
using System.Windows.Threading;

using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.UI;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Reporting.Heating;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.Commands.Reporting;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;
using Talrovel.Studio.Services;
using System;

namespace Talrovel.Studio.Heizung.Reports.Commands
{
    [CommandRegistration("PrintHeizungsReport", CommandAdapterType = typeof(IsDokumentationAdapter), Hidden = false)]
    public class PrintHeizungsReportCommand : OverlayViewerCommand
    {
        private HeizungsReportPrintService _printService;
        private readonly StudioHeizungsReportPrintService _studioPrintService;
        private readonly IProjectServices _projectServices;
        private readonly IBerechnungsController _berechnungsController;
        private readonly StudioConfigurationCommandsProvider _studioConfigurationCommandsProvider;
        private ReportModel _masterReportModel;
        private int _lastProgressValue;
        private readonly Dispatcher _uiDispatcher;

        public PrintHeizungsReportCommand(
            StudioHeizungsReportPrintService studioPrintService,
            IBerechnungsController berechnungsController,
            IProjectServices projectServices,
            StudioConfigurationCommandsProvider studioConfigurationCommandsProvider)
        {
            _studioPrintService = studioPrintService;
            _projectServices = projectServices;
            _berechnungsController = berechnungsController;
            _studioConfigurationCommandsProvider = studioConfigurationCommandsProvider;

            // Stored so DoEvents, which runs on the worker thread, can reach the application's UI
            // dispatcher.
            _uiDispatcher = System.Windows.Application.Current.Dispatcher;
            IsExecutedAsync = true;
            // The base indicator is turned off because CreatePrintReportModel shows its own
            // indicator with its own caption.
            ShowProgressIndicator = false;
        }

        protected override Task<bool> PrepareOverlayViewerAsync()
        {
            return Task.Run(CreatePrintReportModel);
        }

        private bool CreatePrintReportModel()
        {
            using (ProgressIndicator.Show("Heizungsreport drucken..."))
            {
                _printService = _studioPrintService.CreatePrintService();
                _printService.Progress += ProgressIndicator.DefaultProgressEventHandler;

                try
                {
                    _printService.Progress += DoEvents;

                    // The cover sheet is passed as a delegate, so it is loaded when the service
                    // calls it and not at this point.
                    _masterReportModel = _printService.CreateReportModel(
                        _berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis(),
                        () => _projectServices.ActiveProject.LadeProjektDeckblatt());
                }
                finally
                {
                    // Removed in finally so that a throwing CreateReportModel does not leave
                    // dispatcher pumping attached to the service kept in _printService.
                    _printService.Progress -= DoEvents;
                }
            }

            // Returns true even when the model came back null, in which case CreatePreviewControl
            // returns null.
            return true;
        }

        protected void DoEvents(object sender, ProgressEvent e)
        {
            // The step is 5% of the maximum, so a maximum of 400 gives 20.0.
            var schritt = e.ProgressMaximum * 5.0 / 100.0;

            // The UI is pumped when the maximum is exactly 100, or when the value is below the
            // maximum and more than one step past the last pump. For example, with a maximum of
            // 400 and a last value of 100, a value of 121 pumps (121 > 120) and a value of 115
            // does not.
            if (e.ProgressMaximum == 100 || (e.ProgressValue < e.ProgressMaximum && e.ProgressValue > _lastProgressValue + schritt))
            {
                // Reaching the maximum resets the tracker to 0, so the next progress run starts
                // from zero.
                _lastProgressValue = e.ProgressValue == e.ProgressMaximum ? 0 : e.ProgressValue;
                // Invoking an empty action at Background priority blocks until the dispatcher has
                // handled higher-priority work such as rendering, which lets the UI repaint.
                _uiDispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
            }
            else
            {
                // A final event that was not pumped still resets the tracker.
                if (e.ProgressMaximum == e.ProgressValue)
                {
                    _lastProgressValue = 0;
                }
            }
        }

        protected override IDisposable CreatePreviewControl()
        {
            // Returns null when preparation produced no model or no service.
            return _masterReportModel == null || _printService == null ? null : _printService
                .CreatePreviewControl(
                _masterReportModel,
                new EditProjectDataHandler(_studioConfigurationCommandsProvider.EditProjektDeckblattOhnePostleitzahl),
                _studioConfigurationCommandsProvider.EditApplicationDataHandler);
        }
    }
}
