using System;
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungseinheiten;
using Talrovel.Studio.CadApi.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Trinkwasser.Views.PropertyGrids;
using Talrovel.Studio.Trinkwasser.ViewModels.Selection;

namespace Talrovel.Studio.Trinkwasser.Views.Commands
{
    /// <summary>
    /// Registered under the class name itself.
    /// </summary>
    [CommandRegistration(nameof(EditNutzungseinheitenCommand))]
    public class EditNutzungseinheitenCommand : CadApiCommand
    {
        /// <summary>
        /// Factory delegate, so a fresh collection can be obtained on each call instead of one held
        /// for the command's lifetime.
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

        public override void ExecuteNonInteractive()
        {
        }

        /// <summary>
        /// Forwards the options-changed notification through the injected event aggregator.
        /// </summary>
        private void NotifyHydraulikOptionenChanged()
        {
            ResolvableTrinkwasserBauteilEigenschaftenDependencies.OnHydraulikOptionenChanged(_gewerkAndDocumentEventAggregator);
        }
    }
}
