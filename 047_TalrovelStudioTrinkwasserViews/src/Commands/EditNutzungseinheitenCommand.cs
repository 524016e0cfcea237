/*
 * Lets the user edit usage units and assign the consumers currently selected in the drawing, then
 * signals that the hydraulic options changed. GetUserInput builds the editor view model from a
 * fresh collection from the factory and the selected consumers, and stores it in _viewModel.
 * ExecuteNonInteractive applies that same view model, so GetUserInput must have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungseinheiten;
using Talrovel.Studio.CadApi.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Trinkwasser.Views.PropertyGrids;
using Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.Nutzungseinheiten;
using Talrovel.Studio.Trinkwasser.ViewModels.Selection;

namespace Talrovel.Studio.Trinkwasser.Views.Commands
{
    [CommandRegistration(nameof(EditNutzungseinheitenCommand))]
    public class EditNutzungseinheitenCommand : CadApiCommand
    {
        /// <summary>
        /// Called once per GetUserInput, so each dialog session works on a collection from the
        /// factory rather than one held since construction.
        /// </summary>
        private readonly Func<ICollection<Nutzungseinheit>> _nutzungseinheitenRepositoryFactory;
        private readonly TrinkwasserSelectionSingleton _trinkwasserSelectionViewModel;
        private readonly IBerechnungsController _berechnungsController;
        private readonly IGewerkAndDocumentEventAggregator _gewerkAndDocumentEventAggregator;

        public EditNutzungseinheitenCommand(Func<ICollection<Nutzungseinheit>> nutzungseinheitenRepositoryFactory,
            TrinkwasserSelectionSingleton trinkwasserSelectionViewModel,
            IBerechnungsController berechnungsController, IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator)
        {
            _nutzungseinheitenRepositoryFactory = nutzungseinheitenRepositoryFactory;
            _trinkwasserSelectionViewModel = trinkwasserSelectionViewModel;
            _berechnungsController = berechnungsController;
            _gewerkAndDocumentEventAggregator = gewerkAndDocumentEventAggregator;
        }

        /// <summary>
        /// Set by GetUserInput and read by ExecuteNonInteractive; null until the dialog has been
        /// prepared.
        /// </summary>
        private NutzungseinheitenEditorViewModel _viewModel;

        /// <summary>
        /// Shows the usage units of the drawing with the consumers selected in the drawing; false
        /// when the user cancels.
        /// </summary>
        public override bool GetUserInput()
        {
            // Without a CAD selection view model the handle set is empty, so no consumer matches
            // and the editor opens with no preselected consumers.
            var ausgewählteHandles = _trinkwasserSelectionViewModel.CadSelectionViewModel?.SelectedHandles ?? Enumerable.Empty<string>();
            // Blocks on the section query, then flattens all components of all sections, keeps
            // consumers, drops repeated entries and keeps those whose ObjectId is among the
            // selected handles; the LINQ chain after Result is deferred and runs when the view
            // model enumerates it.
            var ausgewählteVerbraucher = _berechnungsController.GetTeilstreckenAsync().Result
                .SelectMany(teilstrecke => teilstrecke.Bauteile)
                .OfType<IVerbraucher>()
                .Distinct()
                .Where(verbraucher => ausgewählteHandles.Contains(verbraucher.ObjectId));
            _viewModel = new NutzungseinheitenEditorViewModel(_nutzungseinheitenRepositoryFactory(), ausgewählteVerbraucher);

            // ShowDialog returns bool?, and comparing with true turns both false and null into a
            // cancel.
            return ServiceLocator.Resolve<INutzungseinheitenDialog>().ShowDialog(_viewModel) == true;
        }

        /// <summary>
        /// Takes over the edited units and the consumers' unit; the calculation options changed, so
        /// the result is out of date.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            _viewModel.Übernehmen();
            NotifyHydraulikOptionenChanged();
        }

        private void NotifyHydraulikOptionenChanged()
        {
            ResolvableTrinkwasserBauteilEigenschaftenDependencies.OnHydraulikOptionenChanged(_gewerkAndDocumentEventAggregator);
        }
    }
}
