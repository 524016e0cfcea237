/*
 * Wastewater selection singleton that exposes its base selection view models with their wastewater
 * types and builds the per-document selection view model from the wastewater trade's container.
 * The typed properties cast whatever the base holds, which comes from the factories set up in
 * CreateGewerkUndDokumentSelectionViewModel.
 */
using Talrovel.Common.Services.Contracts.Annotations;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Model;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Abwasser.ViewModels.Selection
{
    public class AbwasserSelectionSingleton : GewerkSelectionSingleton<AbwasserAuslegungsErgebnis>
    {
        public AbwasserCadSelectionViewModel CadSelectionViewModel
        {
            // A direct cast: null passes through, but an instance of another type throws
            // InvalidCastException.
            get { return (AbwasserCadSelectionViewModel) base.CadSelectionViewModel; }
        }

        [CanBeNull]
        public AbwasserErgebnisSelectionViewModel ErgebnisSelectionViewModel
        {
            get { return (AbwasserErgebnisSelectionViewModel) base.ErgebnisSelectionViewModel; }
        }

        public AbwasserSelectionSingleton()
            : base(AbwasserGewerk.Gewerk)
        {
        }

        [CanBeNull]
        public AbwasserTeilstreckenSelectionViewModel TeilstreckenSelectionViewModel
        {
            get { return (AbwasserTeilstreckenSelectionViewModel) base.TeilstreckenSelectionViewModel; }
        }

        /// <summary>
        /// Takes the trade container registered in the document container under the wastewater
        /// trade's Id and resolves the generic selection view model from it.
        /// </summary>
        protected override GewerkUndDokumentSelectionViewModel<AbwasserAuslegungsErgebnis> CreateGewerkUndDokumentSelectionViewModel(IUnityContainer documentUnityContainer)
        {
            var gewerkUnityContainer = documentUnityContainer.Resolve<IUnityContainer>(AbwasserGewerk.Gewerk.Id);
            var gewerkUndDokumentSelectionViewModel = gewerkUnityContainer.Resolve<GewerkUndDokumentSelectionViewModel<AbwasserAuslegungsErgebnis>>();
            // Each factory resolves from the trade container when it is invoked, not here, so the
            // resulting lifetime follows that container's registrations.
            gewerkUndDokumentSelectionViewModel.CadSelectionViewModelFactory = () => gewerkUnityContainer.Resolve<AbwasserCadSelectionViewModel>();
            gewerkUndDokumentSelectionViewModel.TeilstreckenSelectionViewModelFactory = () => gewerkUnityContainer.Resolve<AbwasserTeilstreckenSelectionViewModel>();
            gewerkUndDokumentSelectionViewModel.ErgebnisSelectionViewModelFactory = () => gewerkUnityContainer.Resolve<AbwasserErgebnisSelectionViewModel>();
            return gewerkUndDokumentSelectionViewModel;
        }
    }
}
