/*
 * Provides drinking-water typed access to the Gewerk selection state and builds the per-document
 * selection view model. CreateGewerkUndDokumentSelectionViewModel resolves the generic view model
 * from the Gewerk's child container. It then installs factories for the CAD, Teilstrecken and
 * result selection view models, which the typed properties cast back to their drinking-water
 * types.
 */
using System.Collections.Generic;
using Talrovel.Common.WPF.Annotations;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Selection
{
    public class TrinkwasserSelectionSingleton : GewerkSelectionSingleton<TrinkwasserAuslegungsErgebnis>
    {
        /// <summary>
        /// The hard casts return null for null base values but throw InvalidCastException if the
        /// base holds a view model of another type.
        /// </summary>
        public new TrinkwasserCadSelectionViewModel CadSelectionViewModel => (TrinkwasserCadSelectionViewModel)base.CadSelectionViewModel;

        [CanBeNull]
        public new TrinkwasserErgebnisSelectionViewModel ErgebnisSelectionViewModel => (TrinkwasserErgebnisSelectionViewModel)base.ErgebnisSelectionViewModel;

        [CanBeNull]
        public new TeilstreckenSelectionViewModel TeilstreckenSelectionViewModel => base.TeilstreckenSelectionViewModel;

        public TrinkwasserSelectionSingleton()
            :base(TrinkwasserGewerk.Gewerk)
        { }

        /// <summary>
        /// The one instance the container hands out (registered by the drinking-water bootstrapper).
        /// </summary>
        public static TrinkwasserSelectionSingleton GetInstance() => ServiceLocator.Resolve<TrinkwasserSelectionSingleton>();

        /// <summary>
        /// The CAD objects the property grid edited last.
        /// </summary>
        public IEnumerable<object> FilteredCadObjects { get; private set; } = new object[0];

        public void SetFilteredCadObjects(IEnumerable<object> filteredCadObjects)
        {
            // Stores the given sequence without copying; a lazy sequence is re-evaluated on each
            // enumeration, and null is accepted as is.
            FilteredCadObjects = filteredCadObjects;
        }

        protected override GewerkUndDokumentSelectionViewModel<TrinkwasserAuslegungsErgebnis> CreateGewerkUndDokumentSelectionViewModel(IUnityContainer documentUnityContainer)
        {
            // The document container must hold an IUnityContainer registered under the Gewerk's
            // Id, otherwise resolution fails.
            var gewerkUnityContainer = documentUnityContainer.Resolve<IUnityContainer>(TrinkwasserGewerk.Gewerk.Id);
            var gewerkUndDokumentenSelectionViewModel = gewerkUnityContainer.Resolve<GewerkUndDokumentSelectionViewModel<TrinkwasserAuslegungsErgebnis>>();

            // The factories resolve from the Gewerk container only when invoked, so each call
            // yields whatever that container's registration provides.
            gewerkUndDokumentenSelectionViewModel.CadSelectionViewModelFactory = () => gewerkUnityContainer.Resolve<TrinkwasserCadSelectionViewModel>();

            gewerkUndDokumentenSelectionViewModel.TeilstreckenSelectionViewModelFactory = () => gewerkUnityContainer.Resolve<TrinkwasserTeilstreckenSelectionViewModel>();

            gewerkUndDokumentenSelectionViewModel.ErgebnisSelectionViewModelFactory = () => gewerkUnityContainer.Resolve<TrinkwasserErgebnisSelectionViewModel>();

            return gewerkUndDokumentenSelectionViewModel;
        }
    }
}
