/*
 * Routes one trade's selection calls to a per-drawing view model chosen by the active drawing. The
 * active drawing can be set in three ways: by OnActiveDocumentChanged, by
 * OnActivateGewerkViewModel, or, while none is set, by the first refresh call through
 * GetViewModel. Every property and command then goes through
 * AktivesGewerkUndDokumentSelectionViewModel, which looks up or creates that drawing's view model
 * in _viewModels. Changing the active drawing raises PropertyChanged with an empty name, so
 * bindings reread everything. Change notifications of per-drawing view models are forwarded only
 * while they belong to the active drawing. Refresh calls name their drawing by its Unity
 * container, so a drawing that is not active gets its own view model without becoming active.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.Practices.Unity;
using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;

namespace Talrovel.Studio.Hydraulic.ViewModels.Selection
{
    /// <summary>
    /// The selection of one trade for all drawings (one instance, registered by the trade in
    /// AktivesSelectionViewModel.GewerkSelectionViewModelFactories): it keeps a
    /// GewerkUndDokumentSelectionViewModel per drawing, made by the trade, and passes everything on to the one of
    /// the active drawing.
    /// </summary>
    public abstract class GewerkSelectionSingleton<TAuslegungsErgebnis> : IGewerkSelectionViewModel
        where TAuslegungsErgebnis : IAuslegungsErgebnis
    {
        /// <summary>
        /// Per-drawing view models keyed by drawing; entries are only added here, never removed,
        /// and each is subscribed to OnViewModelPropertyChanged once when it is added.
        /// </summary>
        private readonly Dictionary<IDocument, GewerkUndDokumentSelectionViewModel<TAuslegungsErgebnis>> _viewModels =
            new Dictionary<IDocument, GewerkUndDokumentSelectionViewModel<TAuslegungsErgebnis>>();

        /// <summary>
        /// Drawing that all members delegate to; while it is null, properties return null, setters
        /// do nothing and commands are skipped.
        /// </summary>
        private IDocument _aktivesDokument;

        protected GewerkSelectionSingleton(IGewerk gewerk)
        {
            Gewerk = gewerk;
        }

        public IGewerk Gewerk { get; }

        /// <summary>
        /// Makes the view model of the trade for the drawing whose container is given.
        /// </summary>
        protected abstract GewerkUndDokumentSelectionViewModel<TAuslegungsErgebnis> CreateGewerkUndDokumentSelectionViewModel(IUnityContainer documentUnityContainer);

        /// <summary>
        /// The view model of the active drawing (made on first use), or null without an active drawing.
        /// </summary>
        protected GewerkUndDokumentSelectionViewModel<TAuslegungsErgebnis> AktivesGewerkUndDokumentSelectionViewModel
        {
            get
            {
                if (_aktivesDokument == null)
                {
                    return null;
                }
                // Creation is lazy inside the getter, so merely reading a property such as
                // CadSelectionViewModel creates and stores the active drawing's view model.
                if (!_viewModels.TryGetValue(_aktivesDokument, out var viewModel))
                {
                    viewModel = CreateGewerkUndDokumentSelectionViewModel(_aktivesDokument.UnityContainer);
                    // Subscribed before storing; OnViewModelPropertyChanged compares the sender
                    // with the active entry, so events of other drawings' view models are dropped.
                    viewModel.PropertyChanged += OnViewModelPropertyChanged;
                    _viewModels[_aktivesDokument] = viewModel;
                }
                return viewModel;
            }
        }

        private void SetAktivesDokument(IDocument document)
        {
            // Setting the same drawing again raises nothing, so repeated activation events do not
            // make bindings reread.
            if (_aktivesDokument == document)
            {
                return;
            }
            _aktivesDokument = document;
            // An empty property name is the INotifyPropertyChanged convention for all properties,
            // needed because every delegating property now reads another drawing's view model.
            OnPropertyChanged(string.Empty);
        }

        public CadSelectionViewModel CadSelectionViewModel => AktivesGewerkUndDokumentSelectionViewModel?.CadSelectionViewModel;

        public TeilstreckenSelectionViewModel TeilstreckenSelectionViewModel
        {
            get => AktivesGewerkUndDokumentSelectionViewModel?.TeilstreckenSelectionViewModel;
            set
            {
                // The getter runs twice here; the first read creates and stores the entry, so the
                // second returns the same instance.
                if (AktivesGewerkUndDokumentSelectionViewModel != null)
                {
                    AktivesGewerkUndDokumentSelectionViewModel.TeilstreckenSelectionViewModel = value;
                }
            }
        }

        public TeilstreckenSelectionViewModel GetSafeTeilstreckenSelectionViewModel() => AktivesGewerkUndDokumentSelectionViewModel?.GetSafeTeilstreckenSelectionViewModel();

        public IErgebnisSelectionViewModel ErgebnisSelectionViewModel
        {
            get => AktivesGewerkUndDokumentSelectionViewModel?.ErgebnisSelectionViewModel;
            set
            {
                if (AktivesGewerkUndDokumentSelectionViewModel != null)
                {
                    AktivesGewerkUndDokumentSelectionViewModel.ErgebnisSelectionViewModel = value;
                }
            }
        }

        public IErgebnisSelectionViewModel GetSafeErgebnisSelectionViewModel() => AktivesGewerkUndDokumentSelectionViewModel?.GetSafeErgebnisSelectionViewModel();

        public void OnActiveDocumentChanged(ActiveDocumentChangedEvent activeDocumentChangedEvent)
        {
            // A sender that is not an IDocument makes the cast yield null, which clears the active
            // drawing.
            SetAktivesDokument(activeDocumentChangedEvent.Sender as IDocument);
        }

        public void OnCadSelectionChanged(SelectionChangedEvent selectionChangedEvent)
        {
            // Reading CadSelectionViewModel may create the active drawing's view model and its CAD
            // selection; without an active drawing the event is ignored.
            CadSelectionViewModel?.OnCadSelectionChanged(selectionChangedEvent);
        }

        public async Task<IEnumerable<Teilstrecke>> AktualisiereTeilstreckenSelectionViewModelAsync(IUnityContainer documentUnityContainer, bool nurErfassenWennSinnvoll = false, bool forceErfassen = false)
        {
            // A SecondInvocationException from an overlapping refresh of the same drawing passes
            // unchanged to the caller.
            return await GetViewModel(documentUnityContainer).AktualisiereTeilstreckenSelectionViewModelAsync(nurErfassenWennSinnvoll, forceErfassen);
        }

        public async Task<IAuslegungsErgebnis> AktualisiereAuslegungsErgebnisViewModelAsync(IUnityContainer documentUnityContainer, bool nurAuslegenWennSinnvoll = false, bool forceAuslegung = false)
        {
            return await GetViewModel(documentUnityContainer).AktualisiereAuslegungsErgebnisViewModelAsync(nurAuslegenWennSinnvoll, forceAuslegung);
        }

        /// <summary>
        /// The view model of the drawing whose container is given (the active drawing's when it is not known).
        /// </summary>
        private GewerkUndDokumentSelectionViewModel<TAuslegungsErgebnis> GetViewModel(IUnityContainer documentUnityContainer)
        {
            // The drawing is found only through the container's IDocument registration; an
            // unregistered container yields null and falls through to the active drawing's view
            // model.
            var document = documentUnityContainer.IsRegistered<IDocument>() ? documentUnityContainer.Resolve<IDocument>() : null;
            // With no active drawing yet, the first drawing seen here becomes active and raises
            // the all-properties notification.
            if (document != null && _aktivesDokument == null)
            {
                SetAktivesDokument(document);
            }
            if (document != null && _viewModels.TryGetValue(document, out var viewModel))
            {
                return viewModel;
            }
            // Example: with drawing A active, a refresh for drawing B creates and stores B's view
            // model from B's container, while A stays active.
            if (document != null && document != _aktivesDokument)
            {
                viewModel = CreateGewerkUndDokumentSelectionViewModel(documentUnityContainer);
                viewModel.PropertyChanged += OnViewModelPropertyChanged;
                _viewModels[document] = viewModel;
                return viewModel;
            }
            // Reached when the drawing is null, or when it is the active drawing without an entry
            // yet; in that case the getter creates the entry from _aktivesDokument.UnityContainer.
            return AktivesGewerkUndDokumentSelectionViewModel;
        }

        public void ClearSelection()
        {
            AktivesGewerkUndDokumentSelectionViewModel?.ClearSelection();
        }

        /// <summary>
        /// Entering a perspective that works on the CAD selection, the CAD selection takes the drawing's selected
        /// objects.
        /// </summary>
        public void OnCadPerspectiveActivation(Perspective altePerspektive, Perspective neuePerspektive, ICadDocument cadDocument)
        {
            var cadSelectionViewModel = CadSelectionViewModel;
            if (cadSelectionViewModel != null && cadDocument != null)
            {
                // Each handle is cast to string, and the result replaces the whole handle array
                // rather than being merged with it.
                cadSelectionViewModel.SelectedHandles = cadDocument.GetSelectedHandles().Select(h => (string)h).ToArray();
            }
        }

        public void OnActivateGewerkViewModel(IDocument aktivesDokument)
        {
            // The drawing is set before the call is passed on, so activation reaches the new
            // drawing's view model and creates it if needed.
            SetAktivesDokument(aktivesDokument);
            AktivesGewerkUndDokumentSelectionViewModel?.OnActivateGewerkViewModel();
        }

        public void OnActivatedGewerkViewModel()
        {
            // Raised after activation so that bindings reread all properties once the child view
            // models have been activated.
            OnPropertyChanged(string.Empty);
        }

        public void OnDeactivateGewerkViewModel()
        {
            AktivesGewerkUndDokumentSelectionViewModel?.OnDeactivateGewerkViewModel();
        }

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Forwards only when the sender is the active drawing's stored view model; with no
            // active drawing, or no entry yet, the sender is compared with null and nothing is
            // forwarded.
            if (sender == (_aktivesDokument != null && _viewModels.TryGetValue(_aktivesDokument, out var aktiv) ? aktiv : null))
            {
                PropertyChanged?.Invoke(this, e);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
