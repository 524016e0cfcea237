/*
 * Builds the wastewater report model on a thread-pool thread, then shows it in the overlay viewer.
 * PrepareOverlayViewerAsync runs CreatePrintReportModel through Task.Run, which stores a new print
 * service and master report model in fields. CreatePreviewControl reads both fields later and
 * returns null if either is missing. While the model is built, DoEvents listens to the print
 * service's progress and lets the UI thread catch up in steps of about five percent, with
 * _lastProgressValue carried between calls.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Reporting.WasteWater;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;
using System.Windows.Controls;
using Talrovel.Common.Printing.UI;
using Talrovel.Studio.Engine.Commands.Reporting;
using Talrovel.Studio.Services;
using System;

namespace Talrovel.Studio.Abwasser.Reports.Commands
{
    /// <summary>
    ///     Command that creates the wastewater report and shows it in the overlay viewer.
    /// </summary>
    [CommandRegistration("PrintAbwasserReport", CommandAdapterType = typeof(IsDokumentationAdapter), Hidden = false)]
    public class PrintAbwasserReportCommand : OverlayViewerCommand
    {
        private WasteWaterReportPrintService _printService;
        private readonly StudioAbwasserReportPrintService _studioPrintService;
        private readonly IProjectServices _projectServices;
        private readonly IBerechnungsController _berechnungsController;

        /// <summary>
        ///     The master report containing the unsorted results
        /// </summary>
        private ReportModel _masterReportModel;
        private readonly StudioConfigurationCommandsProvider _studioConfigurationCommandsProvider;
        /// <summary>
        /// Holds the progress value at which DoEvents last pumped the dispatcher. It is reset to 0
        /// when a run reaches its maximum, so the next run starts counting from zero.
        /// </summary>
        private int _lastProgressValue;
        private readonly Dispatcher _uiDispatcher;

        /// <summary>
        ///     Initializes a new instance of the <see cref="PrintAbwasserReportCommand" /> class.
        /// </summary>
        public PrintAbwasserReportCommand(StudioAbwasserReportPrintService studioPrintService, IProjectServices projectServices,
            IBerechnungsController berechnungsController,
            StudioConfigurationCommandsProvider studioConfigurationCommandsProvider)
        {
            _studioPrintService = studioPrintService;
            _projectServices = projectServices;
            _berechnungsController = berechnungsController;
            _studioConfigurationCommandsProvider = studioConfigurationCommandsProvider;

            // Stored here so that DoEvents, which runs on the worker thread started by Task.Run,
            // can push work to the UI thread.
            _uiDispatcher = Application.Current.Dispatcher;
            IsExecutedAsync = true;
            // The indicator is shown explicitly around model creation in CreatePrintReportModel
            // instead.
            ShowProgressIndicator = false;
        }
        /// <summary>
        ///     Erzeugt das <see cref="WasteWaterReportPrintService" /> und das <see cref="WasteWaterReportModel" />.
        /// </summary>
        protected override async Task<bool> PrepareOverlayViewerAsync()
        {
            return await Task.Run(CreatePrintReportModel);
        }

        /// <summary>
        ///     Erzeugt das <see cref="WasteWaterReportPrintService" /> und das <see cref="WasteWaterReportModel" />.
        /// </summary>
        private bool CreatePrintReportModel()
        {
            using (ProgressIndicator.Show("Abwasserreport drucken..."))
            {
                _printService = _studioPrintService.CreatePrintService();
                _printService.Progress += ProgressIndicator.DefaultProgressEventHandler;

                try
                {
                    // Subscribed inside try so that the finally block removes it even if
                    // CreateReportModel throws. The cover sheet is passed as a delegate, so
                    // CreateReportModel decides when to load it.
                    _printService.Progress += DoEvents;
                    //MasterReportModel erzeugen, damit die interaktiv angepassten Strukturbaumdaten im ReportModel landen
                    _masterReportModel = _printService.CreateReportModel(_berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis(), () => _projectServices.ActiveProject.LadeProjektDeckblatt());
                }
                finally
                {
                    _printService.Progress -= DoEvents;
                }
            }
            return true;
        }

        /// <summary>
        ///     Lets the UI dispatcher process pending messages while the report is being created.
        /// </summary>
        protected void DoEvents(object sender, ProgressEvent e)
        {
            // Worked example with ProgressMaximum 200 and _lastProgressValue 0: fivePercent is 10.
            // Value 11 pumps and stores 11. Value 20 is skipped because it is not above 21. Value
            // 200 resets the stored value to 0.
            var fivePercent = e.ProgressMaximum * 5 / 100.0;

            // When the maximum is exactly 100, every event pumps. Otherwise only a value below the
            // maximum that is more than five percent past the last pumped value does.
            if (e.ProgressMaximum == 100 ||
            (e.ProgressValue < e.ProgressMaximum && e.ProgressValue > _lastProgressValue + fivePercent))
            {
                _lastProgressValue = e.ProgressValue == e.ProgressMaximum ? 0 : e.ProgressValue;
                // Invoking an empty delegate at Background priority blocks the worker thread until
                // the dispatcher has handled its queued higher-priority work, such as input and
                // rendering.
                _uiDispatcher.Invoke(DispatcherPriority.Background,
                    new Action(delegate { }));
                return;
            }

            if (e.ProgressMaximum == e.ProgressValue)
            {
                _lastProgressValue = 0;
            }
        }

        /// <summary>
        ///     Erzeugt das Vorschau Steuerelement.
        /// </summary>
        protected override IDisposable CreatePreviewControl()
        {
            // Only CreatePrintReportModel sets these fields, so no preview is created unless
            // preparation has run first.
            if (_masterReportModel is null || _printService is null)
            {
                return null;
            }

            //Der Viewer übernimmt die Verantwortung der Layout-Modelle
            return _printService.CreatePreviewControl(_masterReportModel,
                new EditProjectDataHandler(_studioConfigurationCommandsProvider.EditProjektDeckblattOhnePostleitzahl),
                _studioConfigurationCommandsProvider.EditApplicationDataHandler);
        }
    }
}
