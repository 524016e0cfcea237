/*
 * Heating instance of the per-trade selection singleton. The new properties expose the base
 * selection view models under their heating types. The creation override wires a per-document view
 * model to factories that resolve those heating types from the heating container.
 */
using Talrovel.Studio.Heizung.Annotations;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Heizung.ViewModels.Selection
{
    public class HeizungsSelectionSingleton : GewerkSelectionSingleton<HeizungsAuslegungsErgebnis>
    {
        /// <summary>
        /// The explicit casts throw InvalidCastException if the base holds another type. A null
        /// base value casts to null.
        /// </summary>
        public new HeizungsCadSelectionViewModel CadSelectionViewModel => (HeizungsCadSelectionViewModel) base.CadSelectionViewModel;
        [CanBeNull]
        public new HeizungsErgebnisSelectionViewModel ErgebnisSelectionViewModel => (HeizungsErgebnisSelectionViewModel) base.ErgebnisSelectionViewModel;
        [CanBeNull]
        public new HeizungsTeilstreckenSelectionViewModel TeilstreckenSelectionViewModel => (HeizungsTeilstreckenSelectionViewModel) base.TeilstreckenSelectionViewModel;
        public HeizungsSelectionSingleton() : base(HeizungsGewerk.Gewerk)
        {
        }

        protected override GewerkUndDokumentSelectionViewModel<HeizungsAuslegungsErgebnis> CreateGewerkUndDokumentSelectionViewModel(IUnityContainer documentUnityContainer)
        {
            // The heating container is a named registration inside the document container, keyed
            // by the trade Id.
            var gewerkUnityContainer = documentUnityContainer.Resolve<IUnityContainer>(HeizungsGewerk.Gewerk.Id);
            GewerkUndDokumentSelectionViewModel<HeizungsAuslegungsErgebnis> gewerkUndDokument = gewerkUnityContainer.Resolve<GewerkUndDokumentSelectionViewModel<HeizungsAuslegungsErgebnis>>();
            // The factories resolve lazily from the same container and produce the types that the
            // casting properties above expect.
            gewerkUndDokument.CadSelectionViewModelFactory = () => gewerkUnityContainer.Resolve<HeizungsCadSelectionViewModel>();
            gewerkUndDokument.TeilstreckenSelectionViewModelFactory = () => gewerkUnityContainer.Resolve<HeizungsTeilstreckenSelectionViewModel>();
            gewerkUndDokument.ErgebnisSelectionViewModelFactory = () => gewerkUnityContainer.Resolve<HeizungsErgebnisSelectionViewModel>();
            return gewerkUndDokument;
        }
    }
}
