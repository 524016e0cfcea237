/*
 * Describes the selection state of the active document and Gewerk. It exposes the CAD,
 * Teilstrecken and Ergebnis selection view models, the latter two each with a GetSafe variant. It
 * also offers an event for active document changes, Gewerk activation with an accompanying Action,
 * and asynchronous refresh methods that take a document Unity container. TeilstreckenSpinViewModel
 * reads the two selection view models and listens to this interface's PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.ViewModels.Selection
{
    public interface IAktivesSelectionViewModel : INotifyPropertyChanged
    {
        IDocument AktivesDokument { get; }
        IGewerk AktivesGewerk { get; }

        void AktiviereGewerk(IGewerk gewerk, Action action);

        CadSelectionViewModel CadSelectionViewModel { get; }
        TeilstreckenSelectionViewModel TeilstreckenSelectionViewModel { get; }
        TeilstreckenSelectionViewModel GetSafeTeilstreckenSelectionViewModel();
        IErgebnisSelectionViewModel ErgebnisSelectionViewModel { get; }
        IErgebnisSelectionViewModel GetSafeErgebnisSelectionViewModel();
        event EventHandler<ActiveDocumentChangedEvent> ActiveDocumentChanged;

        /// <summary>
        /// Both flags default to false, so a call with only the container sets neither. The task
        /// yields the resulting Teilstrecken.
        /// </summary>
        Task<IEnumerable<Teilstrecke>> AktualisiereTeilstreckenSelectionViewModelAsync(IUnityContainer documentUnityContainer, bool nurErfassenWennSinnvoll = false, bool forceErfassen = false);
        Task<IAuslegungsErgebnis> AktualisiereAuslegungsErgebnisViewModelAsync(IUnityContainer documentUnityContainer, bool nurAuslegenWennSinnvoll = false, bool forceAuslegung = false);
        void ClearSelection();
        void OnCadPerspectiveActivation(Perspective altePerspektive, Perspective neuePerspektive, ICadDocument cadDocument);
    }
}
