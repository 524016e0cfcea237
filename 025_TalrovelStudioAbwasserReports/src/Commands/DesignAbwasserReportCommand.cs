/*
 * Opens layout management for the wastewater report, built from the last calculated design result.
 * The command runs synchronously and does all its work in GetUserInput. It gets a fresh print
 * service from StudioAbwasserReportPrintService, creates a report model while progress goes to the
 * shared indicator, sets FließwegFilter in the model's options and hands the model to the print UI
 * service. ExecuteNonInteractive is empty, so the command does nothing outside the interactive
 * path.
 */
using Talrovel.Common.Printing.UI;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Reporting.WasteWater;
using Talrovel.Core.Hydraulic.Reporting.WasteWater.ReportOptions;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;

namespace Talrovel.Studio.Abwasser.Reports.Commands
{
    /// <summary>
    ///     Command to design the wastewater report.
    /// </summary>
    [CommandRegistration("DesignAbwasserReport", CommandAdapterType = typeof(IsErgebnisModusAdapter), Hidden = true)]
    class DesignAbwasserReportCommand : StudioCommand
    {
        private readonly StudioAbwasserReportPrintService _studioPrintService;
        private readonly IBerechnungsController _berechnungsController;
        private readonly IPrintServiceUI _printService;
        private readonly IProgressIndicator _progressIndicator;


        /// <summary>
        ///     Initializes a new instance of the <see cref="DesignAbwasserReportCommand" /> class.
        /// </summary>
        /// <param name="studioPrintService">The studio print service.</param>
        /// <param name="berechnungsController">The berechnungs controller.</param>
        /// <param name="printService">The print service.</param>
        /// <param name="progressIndicator">The progress indicator.</param>
        public DesignAbwasserReportCommand(StudioAbwasserReportPrintService studioPrintService,
             IBerechnungsController berechnungsController,IPrintServiceUI printService, IProgressIndicator progressIndicator)
        {
            // Synchronous execution means GetUserInput finishes building the model and opens
            // layout management before the command returns.
            IsExecutedAsync = false;
            _studioPrintService = studioPrintService;
            _berechnungsController = berechnungsController;
            _printService = printService;
            _progressIndicator = progressIndicator;
        }

        /// <inheritdoc />
        public override void ExecuteNonInteractive()
        {
            // DOing nothing (not needed)
        }

        /// <inheritdoc />
        public override bool GetUserInput()
        {
            var reportingService = _studioPrintService.CreatePrintService();
            var auslegungsErgebnis = _berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis();

            // A separate ProgressManager sends progress from model creation to the indicator's
            // default handler, because the model is created with its own progress source here.
            var progressManager = new ProgressManager();
            progressManager.Progress += _progressIndicator.DefaultProgressEventHandler;
            var result = reportingService.CreateWasteWaterReportModel(auslegungsErgebnis, progressManager);

            // If no model was created, the command stops with false and nothing is shown.
            if (result is null)
            {
                return false;
            }

            ((WasteWaterReportOptions)result.Optionen).FließwegFilter = "1";
            // The cast on the line above throws if the model carries another options type. After
            // the cast, the model with FließwegFilter set to "1" goes to layout management.
            _printService.VerwalteReportLayouts(result);
            return true;

        }
    }
}
