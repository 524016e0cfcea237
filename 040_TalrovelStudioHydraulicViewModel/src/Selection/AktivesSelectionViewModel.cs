/*
 * Tracks the active CAD document and the active Gewerk, and routes selection and calculation
 * requests to one IGewerkSelectionViewModel for each document and Gewerk pair. Document and
 * selection notifications from the global event aggregator pass through the handlers subscribed in
 * the constructor to the view model that is current at that moment. Every access goes through
 * GetAktivesDokumentUndGewerkSelectionViewModel. It looks up the view model, or builds it lazily
 * from the static factory table, and moves PropertyChanged forwarding onto it, so this object
 * re-raises the inner view model's notifications under the same property names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.CadApi.DocumentHandling;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.ViewModels.Selection
{
  public class AktivesSelectionViewModel : IAktivesSelectionViewModel, INotifyPropertyChanged
  {
    /// <summary>
    /// Only a Gewerk with a registered factory can become active, because AktiviereGewerk checks
    /// this table first. The factory runs once per document, the first time that Gewerk is needed
    /// there with creation allowed.
    /// </summary>
    public static IDictionary<IGewerk, Func<IGewerkSelectionViewModel>> GewerkSelectionViewModelFactories =
      new Dictionary<IGewerk, Func<IGewerkSelectionViewModel>>();

    /// <summary>
    /// Cache of view models, keyed first by document and then by Gewerk. Switching documents or
    /// Gewerke brings back the same instance along with its selection state.
    /// </summary>
    private readonly IDictionary<IDocument, IDictionary<IGewerk, IGewerkSelectionViewModel>> _gewerkSelectionViewModels = new Dictionary<IDocument, IDictionary<IGewerk, IGewerkSelectionViewModel>>();

    public event EventHandler<ActiveDocumentChangedEvent> ActiveDocumentChanged;

    private IDocument _aktivesDokument;

    public AktivesSelectionViewModel(IGlobalEventAggregator globalEventAggregator)
    {
      globalEventAggregator.Subscribe<ActiveDocumentChangedEvent>(OnActiveDocumentChanged);
      globalEventAggregator.Subscribe<SelectionChangedEvent>(OnCadSelectionChanged);
    }

    public IDocument AktivesDokument
    {
      get
      {
        return _aktivesDokument;
      }
      private set
      {
        if (_aktivesDokument != value)
        {
          _aktivesDokument = value;
          OnPropertyChanged();
        }
      }
    }

    private void OnActiveDocumentChanged(ActiveDocumentChangedEvent activeDocumentChangedEvent)
    {
      // Anything that is not a DwgDocument, including a null sender, counts as having no active
      // document.
      if (activeDocumentChangedEvent.Sender == null || activeDocumentChangedEvent.Sender.GetType().Name != "DwgDocument")
      {
        // The view model is looked up before the document is cleared, so the previous document's
        // view model receives the event. Creation is not allowed here, so none is built just to be
        // told about leaving.
        GetAktivesDokumentUndGewerkSelectionViewModel()?.OnActiveDocumentChanged(activeDocumentChangedEvent);
        AktivesDokument = null;
      }
      else
      {
        // The document is set first, so that the following lookup, with creation allowed, resolves
        // the view model of the new document.
        AktivesDokument = (IDocument) activeDocumentChangedEvent.Sender;
        GetAktivesDokumentUndGewerkSelectionViewModel(true)?.OnActiveDocumentChanged(activeDocumentChangedEvent);
      }
      // External listeners are notified only after the internal view model has reacted.
      ActiveDocumentChanged?.Invoke(this, activeDocumentChangedEvent);
    }

    private void OnCadSelectionChanged(SelectionChangedEvent selectionChangedEvent)
    {
      GetAktivesDokumentUndGewerkSelectionViewModel(true)?.OnCadSelectionChanged(selectionChangedEvent);
    }

    private IGewerk _aktivesGewerk;

    public IGewerk AktivesGewerk
    {
      get
      {
        return _aktivesGewerk;
      }
      private set
      {
        if (_aktivesGewerk == value)
        {
          return;
        }
        _aktivesGewerk = value;
        if (_aktivesGewerk != null)
        {
          // Activation needs an active document. Without one the lookup returns null, and no view
          // model is created or notified.
          GetAktivesDokumentUndGewerkSelectionViewModel(true)?.OnActivateGewerkViewModel(AktivesDokument);
        }
        OnPropertyChanged();
      }
    }

    public void AktiviereGewerk(IGewerk gewerkToActivate, Action action)
    {
      // An unregistered Gewerk is treated like null and leads to the deactivation branch.
      var gewerkToActivateOrNull = GewerkSelectionViewModelFactories.ContainsKey(gewerkToActivate) ? gewerkToActivate : null;
      if (gewerkToActivateOrNull != null)
      {
        AktivesGewerk = gewerkToActivateOrNull;
        // The order matters: the setter has already created and prepared the view model before the
        // action runs, and OnActivatedGewerkViewModel follows once the action is complete.
        action();
        GetAktivesDokumentUndGewerkSelectionViewModel()?.OnActivatedGewerkViewModel();
      }
      else
      {
        // Deactivation reaches the old view model before the action runs and before AktivesGewerk
        // is cleared; after clearing, the lookup would return null.
        GetAktivesDokumentUndGewerkSelectionViewModel()?.OnDeactivateGewerkViewModel();
        action();
        AktivesGewerk = null;
      }
      // Raised even when the Gewerk did not change, so bindings on AktivesGewerk refresh after
      // every call.
      OnPropertyChanged(nameof(AktivesGewerk));
    }

    private IGewerkSelectionViewModel _aktivesGewerkSelectionViewModel;

    public CadSelectionViewModel CadSelectionViewModel
    {
      get
      {
        return GetAktivesDokumentUndGewerkSelectionViewModel()?.CadSelectionViewModel;
      }
    }

    public TeilstreckenSelectionViewModel TeilstreckenSelectionViewModel
    {
      get
      {
        // The property getters never create a view model and return null until one exists. The
        // GetSafe methods allow creation.
        return GetAktivesDokumentUndGewerkSelectionViewModel()?.GetSafeTeilstreckenSelectionViewModel();
      }
    }

    public TeilstreckenSelectionViewModel GetSafeTeilstreckenSelectionViewModel()
    {
      return GetAktivesDokumentUndGewerkSelectionViewModel(true)?.GetSafeTeilstreckenSelectionViewModel();
    }

    public IErgebnisSelectionViewModel ErgebnisSelectionViewModel
    {
      get
      {
        return GetAktivesDokumentUndGewerkSelectionViewModel()?.GetSafeErgebnisSelectionViewModel();
      }
    }

    public IErgebnisSelectionViewModel GetSafeErgebnisSelectionViewModel()
    {
      return GetAktivesDokumentUndGewerkSelectionViewModel(true)?.GetSafeErgebnisSelectionViewModel();
    }

    private IGewerkSelectionViewModel GetAktivesDokumentUndGewerkSelectionViewModel(bool createIfNew = false)
    {
      var aktivesDokumentUndGewerkSelectionViewModel = BestimmeAktivesDokumentUndGewerkSelectionViewModel(createIfNew);
      // The reference comparison ensures that only the currently resolved view model forwards its
      // PropertyChanged events. The previous one is unsubscribed before the new one is subscribed.
      if (aktivesDokumentUndGewerkSelectionViewModel != _aktivesGewerkSelectionViewModel)
      {
        if (_aktivesGewerkSelectionViewModel != null)
        {
          _aktivesGewerkSelectionViewModel.PropertyChanged -= AktivesGewerkSelectionViewModelOnPropertyChanged;
        }
        if (aktivesDokumentUndGewerkSelectionViewModel != null)
        {
          aktivesDokumentUndGewerkSelectionViewModel.PropertyChanged += AktivesGewerkSelectionViewModelOnPropertyChanged;
        }
        _aktivesGewerkSelectionViewModel = aktivesDokumentUndGewerkSelectionViewModel;
      }
      return aktivesDokumentUndGewerkSelectionViewModel;
    }

    private void AktivesGewerkSelectionViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs args)
    {
      // The inner property name is passed on unchanged. A change to CadSelectionViewModel inside
      // the Gewerk view model therefore appears as the same name on this object.
      OnPropertyChanged(args.PropertyName);
    }

    private IGewerkSelectionViewModel BestimmeAktivesDokumentUndGewerkSelectionViewModel(bool createIfNew = false)
    {
      // With no document or no Gewerk there is nothing to resolve, even when createIfNew is true.
      if (AktivesGewerk == null || AktivesDokument == null)
      {
        return null;
      }
      IDictionary<IGewerk, IGewerkSelectionViewModel> viewModelsZumAktivenDokument;
      if (!_gewerkSelectionViewModels.TryGetValue(AktivesDokument, out viewModelsZumAktivenDokument))
      {
        // Without createIfNew a missing document entry returns null, and nothing is added to the
        // cache.
        if (!createIfNew)
        {
          return null;
        }
        viewModelsZumAktivenDokument = new Dictionary<IGewerk, IGewerkSelectionViewModel>();
        _gewerkSelectionViewModels[AktivesDokument] = viewModelsZumAktivenDokument;
      }
      IGewerkSelectionViewModel gewerkSelectionViewModelZumAktivenGewerk;
      if (!viewModelsZumAktivenDokument.TryGetValue(AktivesGewerk, out gewerkSelectionViewModelZumAktivenGewerk))
      {
        if (!createIfNew)
        {
          return null;
        }
        // AktiviereGewerk accepts a Gewerk only if this factory key exists, so the lookup here
        // relies on that earlier check.
        gewerkSelectionViewModelZumAktivenGewerk = GewerkSelectionViewModelFactories[AktivesGewerk]();
        viewModelsZumAktivenDokument[AktivesGewerk] = gewerkSelectionViewModelZumAktivenGewerk;
      }
      return gewerkSelectionViewModelZumAktivenGewerk;
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public async Task<IEnumerable<Teilstrecke>> AktualisiereTeilstreckenSelectionViewModelAsync(IUnityContainer documentUnityContainer, bool nurErfassenWennSinnvoll = false, bool forceErfassen = false)
    {
      // Creation is allowed here, and the result is awaited without a null check, so an active
      // document and Gewerk are expected.
      return await GetAktivesDokumentUndGewerkSelectionViewModel(true).AktualisiereTeilstreckenSelectionViewModelAsync(documentUnityContainer, nurErfassenWennSinnvoll, forceErfassen);
    }

    public async Task<IAuslegungsErgebnis> AktualisiereAuslegungsErgebnisViewModelAsync(IUnityContainer documentUnityContainer, bool nurAuslegenWennSinnvoll = false, bool forceAuslegung = false)
    {
      return await GetAktivesDokumentUndGewerkSelectionViewModel(true).AktualisiereAuslegungsErgebnisViewModelAsync(documentUnityContainer, nurAuslegenWennSinnvoll, forceAuslegung);
    }

    public void ClearSelection()
    {
      GetAktivesDokumentUndGewerkSelectionViewModel()?.ClearSelection();
    }

    public void OnCadPerspectiveActivation(Perspective altePerspektive, Perspective neuePerspektive, ICadDocument cadDocument)
    {
      GetAktivesDokumentUndGewerkSelectionViewModel()?.OnCadPerspectiveActivation(altePerspektive, neuePerspektive, cadDocument);
    }
  }
}
