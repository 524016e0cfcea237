/*
 * Registers a hidden command that opens report layout management for the heating report rather
 * than printing it. GetUserInput builds a fresh print service, fetches the last computed design
 * result and builds the report model with progress routed to the injected indicator. It then hands
 * the model to the layout manager. ExecuteNonInteractive does nothing, so all of the command's
 * work happens while it gathers input.
 */
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Reporting.Heating;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;

using Talrovel.Common.Printing.UI;
using Talrovel.Common.UiServices.Progress;

namespace Talrovel.Studio.Heizung.Reports.Commands
{
    [CommandRegistration("DesignHeizungsReport", CommandAdapterType = typeof(IsErgebnisModusAdapter), Hidden = true)]
    internal class DesignHeizungsReportCommand : StudioCommand
    {
        private readonly StudioHeizungsReportPrintService _studioPrintService;
        private readonly IBerechnungsController _berechnungsController;
        private readonly IPrintServiceUI _printService;
        private readonly IProgressIndicator _progressIndicator;

        public DesignHeizungsReportCommand(
            StudioHeizungsReportPrintService studioPrintService,
            IBerechnungsController berechnungsController,
            IPrintServiceUI printService,
            IProgressIndicator progressIndicator)
        {
            IsExecutedAsync = false;
            _studioPrintService = studioPrintService;

            _berechnungsController = berechnungsController;
            _printService = printService;
            _progressIndicator = progressIndicator;
        }

        public override void ExecuteNonInteractive()
        {
            // do nothing
        }

        public override bool GetUserInput()
        {
            var viewService = _studioPrintService.CreatePrintService();
            // The cast throws InvalidCastException if the last result is not an
            // IHeizungsAuslegungsErgebnis, while a null result passes through the cast as null.
            var ergebnis = (IHeizungsAuslegungsErgebnis)_berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis();

            // A new ProgressManager is created on each call, so the handler added below is
            // attached only for this one model build.
            var progressManager = new ProgressManager();
            progressManager.Progress += _progressIndicator.DefaultProgressEventHandler;

            var masterReport = viewService.CreateHeizungsReportModel(ergebnis, progressManager);

            // Returning false when no model could be built stops the command before the layout
            // manager opens.
            if (masterReport == null)
            {
                return false;
            }

            // The filter is set on the model's options before VerwalteReportLayouts receives the
            // model, so layouts are managed against this filtered model.
            masterReport.Optionen.FließwegFilter = "1";

            _printService.VerwalteReportLayouts(masterReport);
            return true;
        }
    }
}
