/*
 * Command registered as RecalculateResults, whose availability is governed by
 * IsErgebnisVeraltetAdapter. It runs the base CAD command and then refreshes the result view model
 * for the document's Unity container; non-interactive execution does nothing.
 */
using Talrovel.Studio.CadApi.Commands;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Hydraulic.Views.Commands.Adapter;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
    [CommandRegistration("RecalculateResults", CommandAdapterType = typeof(IsErgebnisVeraltetAdapter))]
    public class BerechneErgebnisseNeuCommand : CadApiCommand

    {
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;

        public BerechneErgebnisseNeuCommand(IAktivesSelectionViewModel aktivesSelectionViewModel)
        {
            _aktivesSelectionViewModel = aktivesSelectionViewModel;
            IsExecutedAsync = true;
            ShowProgressIndicator = false;
        }

        public override async void Execute(object parameter)
        {
            base.Execute(parameter);
            // The CAD document is cast to reach its engine document's Unity container. Because
            // Execute is async void, the caller returns before this refresh completes.
            await _aktivesSelectionViewModel.AktualisiereAuslegungsErgebnisViewModelAsync(((IDocument)((CadDocument)CadDocument).EngineDocument).UnityContainer, false, false);
        }

        public override void ExecuteNonInteractive()
        {
        }
    }
}
