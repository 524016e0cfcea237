/*
 * A command, enabled whenever a document is open, that requests a new drawing capture from the
 * IBerechnungsController. It then refreshes the Auslegungsergebnis view model of the active
 * selection view model from the document's Unity container. Background tasks stay disabled for the
 * whole sequence, including the awaited refresh.
 */
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
    [CommandRegistration("PrüfeNetzwerk", CommandAdapterType = typeof(DocumentIsOpenAdapter))]
    public class PrüfeNetzwerkCommand : StudioCommand
    {
        private readonly IBerechnungsController _berechnungsController;
        private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;
        private readonly IApplicationController _applicationController;
        private readonly IDocument _activeDocument;

        public PrüfeNetzwerkCommand(IBerechnungsController berechnungsController, IAktivesSelectionViewModel aktivesSelectionViewModel, IApplicationController applicationController, IDocument activeDocument)
        {
            _berechnungsController = berechnungsController;
            _aktivesSelectionViewModel = aktivesSelectionViewModel;
            _applicationController = applicationController;
            _activeDocument = activeDocument;
            IsExecutedAsync = true;
            ShowProgressIndicator = false;
        }

        /// <summary>
        /// As an async void method it hands control back to the caller at the first await, and the
        /// using block is disposed only after the refresh completes.
        /// </summary>
        public override async void Execute(object parameter)
        {
            using (_applicationController.CreateBackgroundTasksDisabledBlock())
            {
                base.Execute(parameter);
                _berechnungsController.AnfordernZeichnungsErfassung();
                await _aktivesSelectionViewModel.AktualisiereAuslegungsErgebnisViewModelAsync(_activeDocument.UnityContainer);
            }
        }

        /// <summary>
        /// This is empty; all the work is done in Execute.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
        }
    }
}
