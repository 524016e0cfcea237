/*
 * Hidden command that builds a drinking-water report model from the most recently calculated
 * design result and opens layout management for it. All work happens in GetUserInput;
 * ExecuteNonInteractive does nothing. Progress while the model is built goes to the injected
 * progress indicator through a ProgressManager created for each run.
 */
namespace Talrovel.Studio.Trinkwasser.Reports.Commands
{
    using Talrovel.Common.Printing.Contracts;
    using Talrovel.Common.Printing.UI;
    using Talrovel.Common.UiServices.Progress;
    using Talrovel.Core.Hydraulic.Reporting.PotableWater;
    using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
    using Talrovel.Studio.Engine.CommandModel;
    using Talrovel.Studio.Engine.Commands.Reporting;
    using Talrovel.Studio.Hydraulic.Shared.Contracts;
    using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;
    using Talrovel.Studio.Services;
    using System;

    /// <summary>
    /// Registered as hidden under this command name; when it is available is decided by
    /// IsErgebnisModusAdapter.
    /// </summary>
    [CommandRegistration(
        "DesignTrinkwasserReport",
        new Type[] { },
        Hidden = true,
        CommandAdapterType = typeof(IsErgebnisModusAdapter))]
    internal class DesignTrinkwasserReportCommand
        : StudioCommand
    {
        private readonly StudioTrinkwasserReportPrintService _studioPrintService;
        private readonly IPrintServiceUI _printService;

        private readonly IBerechnungsController _berechnungsController;
        private readonly IProgressIndicator _progressIndicator;

        public DesignTrinkwasserReportCommand(
            StudioTrinkwasserReportPrintService studioPrintService,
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
        }

        public override bool GetUserInput()
        {
            var trinkwasserReportPrintService = _studioPrintService.CreatePrintService();
            // This is a direct cast, so a result of another type throws InvalidCastException here,
            // while null passes through to CreateTrinkwasserReportModel.
            var ergebnis = (ITrinkwasserAuslegungsErgebnis)_berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis();
            // A new manager is made on every call, so handlers never pile up across runs; only the
            // indicator's default handler listens to it.
            var mgr = new ProgressManager();
            mgr.Progress += _progressIndicator.DefaultProgressEventHandler;
            var reportModel = trinkwasserReportPrintService.CreateTrinkwasserReportModel(ergebnis, mgr);

            // Returning false when no model could be built ends the command before any layout UI
            // is shown.
            if (reportModel == null)
            {
                return false;
            }

            // The flow-path filter on the model's options is set to the string "1" before the
            // model is handed to layout management.
            reportModel.Optionen.FließwegFilter = "1";
            _printService.VerwalteReportLayouts(reportModel);
            return true;
        }
    }
}
