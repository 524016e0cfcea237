/*
 * Describes the selection state for one Gewerk. It offers the same CAD, Teilstrecken and Ergebnis
 * selection members and refresh methods as IAktivesSelectionViewModel, except that here the
 * Teilstrecken and Ergebnis view models are settable. In place of an active document it carries
 * receivers for document change and CAD selection events, plus Gewerk lifecycle hooks.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.ViewModels.Selection
{
    public interface IGewerkSelectionViewModel : INotifyPropertyChanged
    {
        IGewerk Gewerk { get; }
        CadSelectionViewModel CadSelectionViewModel { get; }
        TeilstreckenSelectionViewModel TeilstreckenSelectionViewModel { get; set; }
        TeilstreckenSelectionViewModel GetSafeTeilstreckenSelectionViewModel();
        IErgebnisSelectionViewModel ErgebnisSelectionViewModel { get; set; }
        IErgebnisSelectionViewModel GetSafeErgebnisSelectionViewModel();

        void OnActiveDocumentChanged(ActiveDocumentChangedEvent activeDocumentChangedEvent);
        void OnCadSelectionChanged(SelectionChangedEvent selectionChangedEvent);
        Task<IEnumerable<Teilstrecke>> AktualisiereTeilstreckenSelectionViewModelAsync(IUnityContainer documentUnityContainer, bool nurErfassenWennSinnvoll = false, bool forceErfassen = false);
        Task<IAuslegungsErgebnis> AktualisiereAuslegungsErgebnisViewModelAsync(IUnityContainer documentUnityContainer, bool nurAuslegenWennSinnvoll = false, bool forceAuslegung = false);
        void ClearSelection();
        void OnCadPerspectiveActivation(Perspective altePerspektive, Perspective neuePerspektive, ICadDocument cadDocument);
        /// <summary>
        /// Only the activation hook takes the active document; the activated and deactivate hooks
        /// take no arguments.
        /// </summary>
        void OnActivateGewerkViewModel(IDocument aktivesDokument);
        void OnActivatedGewerkViewModel();
        void OnDeactivateGewerkViewModel();
    }
}
