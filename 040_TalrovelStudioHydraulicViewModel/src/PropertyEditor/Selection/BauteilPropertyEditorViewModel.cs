/*
 * Keeps the component property grid in step with whichever selection view model the active
 * perspective uses, Teilstrecken selection or Ergebnis selection. Activation reads the current
 * selection and stores both selection view models. It then registers weak PropertyChanged handlers
 * and subscribes to the global refresh event; deactivation undoes all of this and clears the
 * stored references. Selection changes from the handlers, activation and refresh go through
 * SetSelectedBauteile, which brackets the update in the Teilstrecken view model's caching counter
 * and replaces the editor dependencies before announcing the new selection. Edits and refreshes
 * publish label refresh events for the affected components' object ids.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Common.ViewModels;
using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Selection
{
  public class BauteilPropertyEditorViewModel :
      ViewModelWithModel,
      IViewModelActivationHandler
  {
    #region private fields

    private readonly IGewerkAndDocumentEventAggregator _gewerkAndDocumentEventAggregator;
    private readonly IActiveDocumentEventAggregator _activeDocumentEventAggregator;
    private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;
    private readonly IPerspectiveController _perspectiveController;
    private readonly IFactory<IBauteilEditorViewModelDependencies> _dependenciesFactory;
    private readonly ICadDocument _cadDocument;

    /// <summary>
    /// Guards against double subscription; it is set only after activation completes in a selection
    /// perspective, so activating in any other perspective leaves it false and a later call tries
    /// again.
    /// </summary>
    private bool _areEventHandlersRegistered;
    /// <summary>
    /// Instances captured at activation; SetSelectedBauteile and RefreshPropertyGrid rely on the
    /// Teilstrecken one for its caching counter, and deactivation removes handlers from these same
    /// objects.
    /// </summary>
    private TeilstreckenSelectionViewModel _aktuellesTeilstreckenSelectionViewModel;
    private IErgebnisSelectionViewModel _aktuellesErgebnisSelectionViewModel;
    private bool _isResultAvailable;
    private IEnumerable<IRohrnetzBauteil> _selectedBauteile;
    private IBauteilEditorViewModelDependencies _bauteileDependencies;
    #endregion

    #region public properties

    public bool IsResultAvailable
    {
      get
      {
        return _isResultAvailable;
      }
      set
      {
        // Raises PropertyChanged only on a real change.
        if (_isResultAvailable == value)
        {
          return;
        }
        _isResultAvailable = value;
        OnPropertyChanged("IsResultAvailable");
      }
    }

    public IEnumerable<IRohrnetzBauteil> SelectedBauteile
    {
      get
      {
        return _selectedBauteile;
      }
      set
      {
        // Clears the handle selection in the CAD document before the new components are taken
        // over.
        _cadDocument.SetSelectedHandles(Enumerable.Empty<CadHandle>());
        SetSelectedBauteileSilently(value);
        OnPropertyChanged("SelectedBauteile");
        // Pushes the selection back to the Teilstrecken view model when one exists; if that raises
        // a SelectedBauteile change while the Teilstrecken perspective is active,
        // OnChangeOfTeilstreckenErfassungsViewModel runs SetSelectedBauteile again.
        if (_aktivesSelectionViewModel.TeilstreckenSelectionViewModel != null)
        {
          _aktivesSelectionViewModel.TeilstreckenSelectionViewModel.SelectedBauteile = SelectedBauteile;
        }
      }
    }

    /// <summary>
    /// Replaces the editor dependencies with a fresh factory instance, which raises
    /// BauteileDependencies, and stores the selection without raising SelectedBauteile; callers
    /// raise that afterwards, so bindings see the new dependencies before the new selection.
    /// </summary>
    private void SetSelectedBauteileSilently(IEnumerable<IRohrnetzBauteil> bauteileToSelect)
    {
      BauteileDependencies = _dependenciesFactory.Create();
      _selectedBauteile = bauteileToSelect;
    }

    public IBauteilEditorViewModelDependencies BauteileDependencies
    {
      get
      {
        return _bauteileDependencies;
      }
      set
      {
        // No equality check: each assignment raises the change, and SetSelectedBauteileSilently
        // assigns a new instance on every selection update.
        _bauteileDependencies = value;
        OnPropertyChanged("BauteileDependencies");
      }
    }
    #endregion
    #region constructor

    public BauteilPropertyEditorViewModel(
                 IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator,
                 IActiveDocumentEventAggregator activeDocumentEventAggregator,
                 IAktivesSelectionViewModel aktivesSelectionViewModel,
                 IPerspectiveController perspectiveController,
                 IFactory<IBauteilEditorViewModelDependencies> dependenciesFactory,
                 ICadDocument cadDocument)
    {
      _gewerkAndDocumentEventAggregator = gewerkAndDocumentEventAggregator;
      _activeDocumentEventAggregator = activeDocumentEventAggregator;
      _aktivesSelectionViewModel = aktivesSelectionViewModel;
      _perspectiveController = perspectiveController;
      _dependenciesFactory = dependenciesFactory;
      _cadDocument = cadDocument;
    }
    #endregion

    #region private methods

    private void SetSelectedBauteile(IEnumerable<IRohrnetzBauteil> bauteileToSelect)
    {
      // Re-evaluated on every selection change so the flag follows perspective switches.
      IsResultAvailable = _perspectiveController.ActivePerspective.IsErgebnisSelectionPerspective();
      // Reuses an existing array instead of copying; any other sequence is materialised once so
      // later reads see a fixed set.
      IRohrnetzBauteil[] bauteileArray = bauteileToSelect as IRohrnetzBauteil[] ?? bauteileToSelect.ToArray();
      // The finally block keeps increment and decrement paired even if raising PropertyChanged
      // throws.
      try
      {
        _aktuellesTeilstreckenSelectionViewModel.PropertyGridUpdateController.IncrementCachingCounter();

        SetSelectedBauteileSilently(bauteileArray);
        OnPropertyChanged("SelectedBauteile");
      }
      finally
      {
        _aktuellesTeilstreckenSelectionViewModel.PropertyGridUpdateController.DecrementCachingCounter();
      }
    }

    private void OnChangeOfTeilstreckenErfassungsViewModel(object sender, System.ComponentModel.PropertyChangedEventArgs args)
    {
      // Handlers are registered for all properties, so the name is filtered here, and selections
      // from the perspective that is not active are ignored.
      if (args.PropertyName == "SelectedBauteile" &&
           _perspectiveController.ActivePerspective.IsTeilstreckenSelectionPerspective() &&
           _aktivesSelectionViewModel.TeilstreckenSelectionViewModel != null)
      {
        SetSelectedBauteile(_aktivesSelectionViewModel.TeilstreckenSelectionViewModel.SelectedBauteile.ToArray());
      }
    }

    private void OnChangeOfErgebnisViewModel(object sender, System.ComponentModel.PropertyChangedEventArgs args)
    {
      if (args.PropertyName == "SelectedBauteile" &&
           _perspectiveController.ActivePerspective.IsErgebnisSelectionPerspective() &&
           _aktivesSelectionViewModel.ErgebnisSelectionViewModel != null)
      {
        SetSelectedBauteile(_aktivesSelectionViewModel.ErgebnisSelectionViewModel.SelectedBauteile.ToArray());
      }
    }

    /// <summary>
    /// The event carries no data and is not read.
    /// </summary>
    private void GlobalRefreshBauteilPropertyGrid(PropertyEditor.GlobalRefreshPropertyGridEvent refreshEvent)
    {
      RefreshPropertyGrid();
    }
    #endregion
    #region internal methods

    /// <summary>
    /// Re-runs the selection with the same components so the grid is rebuilt, then republishes
    /// labels. The counter is incremented here and again inside SetSelectedBauteile, so it rises by
    /// two and falls back, and the outer hold also spans the label refresh.
    /// </summary>
    internal void RefreshPropertyGrid()
    {
      try
      {
        _aktuellesTeilstreckenSelectionViewModel.PropertyGridUpdateController.IncrementCachingCounter();
        // ToArray snapshots the current selection before SetSelectedBauteileSilently replaces the
        // field during the call.
        SetSelectedBauteile(SelectedBauteile.ToArray());
        RefreshBeschriftung(SelectedBauteile);
      }
      finally
      {
        _aktuellesTeilstreckenSelectionViewModel.PropertyGridUpdateController.DecrementCachingCounter();
      }
    }

    #endregion
    #region IViewModelActivationHandler

    private void RefreshBeschriftung(IEnumerable<IRohrnetzBauteil> bauteileToRefresh)
    {
      // Sends the HauptBauteil object ids of the given components, skipping null or empty ids; for
      // parts with ids "A", "" and null only "A" is included.
      _gewerkAndDocumentEventAggregator.Publish(new RefreshBeschriftungEvent(bauteileToRefresh
          .Select(b => b.HauptBauteil.ObjectId)
          .Where(objectId => !string.IsNullOrEmpty(objectId))));
    }

    public void OnActivateViewModel()
    {
      if (_areEventHandlersRegistered)
      {
        return;
      }

      // Empty default covers a selection perspective whose selection view model is null.
      var bauteileToSelect = new IRohrnetzBauteil[] { };
      if (_perspectiveController.ActivePerspective.IsErgebnisSelectionPerspective())
      {
        if (_aktivesSelectionViewModel.ErgebnisSelectionViewModel != null)
        {
          bauteileToSelect = _aktivesSelectionViewModel.ErgebnisSelectionViewModel.SelectedBauteile.ToArray();
        }
      }
      else if (_perspectiveController.ActivePerspective.IsTeilstreckenSelectionPerspective())
      {
        if (_aktivesSelectionViewModel.TeilstreckenSelectionViewModel != null)
        {
          bauteileToSelect = _aktivesSelectionViewModel.TeilstreckenSelectionViewModel.SelectedBauteile.ToArray();
        }
      }
      else
      {
        // Neither selection perspective: returns without registering anything, leaving the flag
        // false.
        return;
      }
      // Both are stored before SetSelectedBauteile, which needs the Teilstrecken view model's
      // caching counter.
      _aktuellesTeilstreckenSelectionViewModel = _aktivesSelectionViewModel.GetSafeTeilstreckenSelectionViewModel();
      _aktuellesErgebnisSelectionViewModel = _aktivesSelectionViewModel.GetSafeErgebnisSelectionViewModel();
      SetSelectedBauteile(bauteileToSelect);
      // PropertyChangedEventManager holds weak references, and string.Empty subscribes to every
      // property change, so the handlers filter by name themselves.
      System.ComponentModel.PropertyChangedEventManager.AddHandler(_aktuellesTeilstreckenSelectionViewModel, OnChangeOfTeilstreckenErfassungsViewModel, string.Empty);
      System.ComponentModel.PropertyChangedEventManager.AddHandler(_aktuellesErgebnisSelectionViewModel, OnChangeOfErgebnisViewModel, string.Empty);
      _activeDocumentEventAggregator.SubscribeForActiveDocument<PropertyEditor.GlobalRefreshPropertyGridEvent>(GlobalRefreshBauteilPropertyGrid);
      _areEventHandlersRegistered = true;
    }

    public void OnDeactivateViewModel()
    {
      if (!_areEventHandlersRegistered)
      {
        return;
      }
      _areEventHandlersRegistered = false;
      _activeDocumentEventAggregator.Unsubscribe<Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.GlobalRefreshPropertyGridEvent>(GlobalRefreshBauteilPropertyGrid);
      // Handlers are removed from the instances stored at activation, not from those the selection
      // view model exposes now, and the references are then dropped.
      System.ComponentModel.PropertyChangedEventManager.RemoveHandler(_aktuellesTeilstreckenSelectionViewModel, OnChangeOfTeilstreckenErfassungsViewModel, string.Empty);
      _aktuellesTeilstreckenSelectionViewModel = null;
      System.ComponentModel.PropertyChangedEventManager.RemoveHandler(_aktuellesErgebnisSelectionViewModel, OnChangeOfErgebnisViewModel, string.Empty);
      _aktuellesErgebnisSelectionViewModel = null;
    }
    #endregion

    #region public methods

    /// <summary>
    /// The property name is not used; labels of every edited component are refreshed.
    /// </summary>
    public void OnBauteilPropertyChanged(string argsPropertyName, IEnumerable<IRohrnetzBauteil> argsEditedBauteile)
    {
      RefreshBeschriftung(argsEditedBauteile);
    }
    #endregion
  }
}
