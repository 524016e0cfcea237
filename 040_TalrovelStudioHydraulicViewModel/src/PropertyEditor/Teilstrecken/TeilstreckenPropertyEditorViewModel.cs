/*
 * Feeds a property grid with the currently selected Teilstrecken and a fresh set of editor
 * dependencies. OnActivateViewModel picks the selection source from the active perspective,
 * applies it once, and subscribes to selection changes, global refresh events and property changes
 * of the selection view model; OnDeactivateViewModel removes exactly those subscriptions. Every
 * selection update ends in SetSelectedTeilstrecken, which raises PropertyChanged while the caching
 * counter of the PropertyGridUpdateController is raised. Refreshes and edits publish a
 * RefreshBeschriftungEvent with the object ids of the pipe segments.
 * _aktuellesTeilstreckenSelectionViewModel is set only between activation and deactivation, and
 * the update methods dereference it without a null check.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Beschriftung.Shared.Services;
using Talrovel.Common.ViewModels;
using Talrovel.Common.WPF;
using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenTabelle;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Controls;
using Talrovel.Studio.Hydraulic.ViewModels.Events;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Telerik.Windows.Controls;

namespace Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Teilstrecken;

public class TeilstreckenPropertyEditorViewModel : ViewModelWithModel, IViewModelActivationHandler
{
    /// <summary>
    /// Total reported by the selection source, which may exceed the number of Teilstrecken actually
    /// passed in; RefreshPropertyGrid reuses it when re-applying the selection.
    /// </summary>
    private int _totalNumberOfSelectedTeilstrecken;

    private readonly IGewerkAndDocumentEventAggregator _gewerkAndDocumentEventAggregator;

    private readonly IActiveDocumentEventAggregator _activeDocumentEventAggregator;

    private readonly IAktivesSelectionViewModel _aktivesSelectionViewModel;

    private readonly IPerspectiveController _perspectiveController;

    private readonly IFactory<ITeilstreckenEigenschaftenDependencies> _dependenciesFactory;

    private readonly IFactory<ITeilstreckenSpinViewModel> _teilstreckenSpinViewModelFactory;

    private readonly ICadDocument _cadDocument;

    /// <summary>
    /// Captured at activation and cleared at deactivation; its PropertyGridUpdateController
    /// supplies the caching counter used around every grid update.
    /// </summary>
    private TeilstreckenSelectionViewModel? _aktuellesTeilstreckenSelectionViewModel;
    /// <summary>
    /// Makes activation and deactivation idempotent, so handlers are never registered or removed
    /// twice.
    /// </summary>
    private bool _areEventHandlersRegistered;
    private bool _isResultAvailable;


    private void OnSelectedErgebnisTeilstreckenChangedEvent(SelectedErgebnisTeilstreckenChangedEvent obj)
    {
        if (_aktuellesTeilstreckenSelectionViewModel != null)
        {
            // Materialized once, so the array passed on and the count taken from its Length
            // describe the same items; in result selections the total always equals the shown
            // count.
            var selectedTeilstrecken = obj.SelectedTeilstrecken.Select(vm => vm.Teilstrecke).ToArray();
            SetSelectedTeilstrecken(selectedTeilstrecken, selectedTeilstrecken.Length);
        }
    }

    #region Properties
    private IEnumerable<Teilstrecke> _selectedTeilstrecken = null!;
    public IEnumerable<Teilstrecke> SelectedTeilstrecken
    {
        get
        {
            return _selectedTeilstrecken;
        }

        // Clears the CAD handle selection, stores the value with new dependencies, notifies the
        // grid, then writes the selection back to the shared TeilstreckenSelectionViewModel, which
        // must not be null here.
        set
        {
            _cadDocument.SetSelectedHandles(Enumerable.Empty<CadHandle>());
            SetSetSelectedTeilstreckenSilently(value);
            OnPropertyChanged(nameof(SelectedTeilstrecken));
            _aktivesSelectionViewModel.TeilstreckenSelectionViewModel!.SelectedTeilstrecken = this.SelectedTeilstrecken;
        }
    }
    private IEditorViewModelDependencies _teilstreckenDependencies = null!;
    /// <summary>
    ///     Objects to pass to property EditorViewModels contained in the PropertyGridControl
    /// </summary>
    public IEditorViewModelDependencies TeilstreckenDependencies
    {
        get => _teilstreckenDependencies;
        set
        {
            _teilstreckenDependencies = value;
            OnPropertyChanged(nameof(TeilstreckenDependencies));
        }
    }

    public bool IsResultAvailable
    {
        get => _isResultAvailable;
        set
        {
            // Notifies only on an actual change, so repeated updates in the same perspective do
            // not re-raise IsResultAvailable.
            if (_isResultAvailable == value)
                return;

            _isResultAvailable = value;
            OnPropertyChanged(nameof(IsResultAvailable));
        }
    }
    #endregion

    /// <summary>
    /// Example: 3 Teilstrecken shown out of 40 selected stores 40 as the total and exposes the 3 to
    /// the grid.
    /// </summary>
    private void SetSelectedTeilstrecken(
        IEnumerable<Teilstrecke> teilstreckenToSelect,
        int totalNumberOfSelectedTeilstrecken)
    {
        // Re-evaluated on every update, so a perspective switch is reflected the next time the
        // selection changes.
        IsResultAvailable = _perspectiveController.ActivePerspective.IsErgebnisSelectionPerspective();

        _totalNumberOfSelectedTeilstrecken = totalNumberOfSelectedTeilstrecken;

        // Reuses an incoming array instead of copying it a second time.
        var teilstreckenArray = teilstreckenToSelect as Teilstrecke[] ?? teilstreckenToSelect.ToArray();

        try
        {
            // Increment and decrement are paired in try/finally, so the counter is restored even
            // if a PropertyChanged handler throws.
            _aktuellesTeilstreckenSelectionViewModel!.PropertyGridUpdateController.IncrementCachingCounter();
            SetSetSelectedTeilstreckenSilently(teilstreckenArray);
            OnPropertyChanged(nameof(SelectedTeilstrecken));
        }
        finally
        {
            _aktuellesTeilstreckenSelectionViewModel!.PropertyGridUpdateController.DecrementCachingCounter();
        }
    }

    /// <summary>
    /// Stores the selection without raising PropertyChanged for SelectedTeilstrecken; only the
    /// TeilstreckenDependencies setter notifies. Each call creates a new dependencies object, so
    /// the grid editors never reuse one from a previous selection.
    /// </summary>
    private void SetSetSelectedTeilstreckenSilently(IEnumerable<Teilstrecke> teilstrecken)
    {
        TeilstreckenDependencies = _dependenciesFactory.Create();
        _selectedTeilstrecken = teilstrecken;
    }

    public TeilstreckenPropertyEditorViewModel(
        IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator,
        IActiveDocumentEventAggregator activeDocumentEventAggregator,
        IAktivesSelectionViewModel aktivesSelectionViewModel,
        IPerspectiveController perspectiveController,
        IFactory<ITeilstreckenEigenschaftenDependencies> dependenciesFactory,
        IFactory<ITeilstreckenSpinViewModel> teilstreckenSpinViewModelFactory,
        ICadDocument cadDocument)
    {
        _gewerkAndDocumentEventAggregator = gewerkAndDocumentEventAggregator;
        _activeDocumentEventAggregator = activeDocumentEventAggregator;
        _aktivesSelectionViewModel = aktivesSelectionViewModel;
        _perspectiveController = perspectiveController;
        _dependenciesFactory = dependenciesFactory;
        _teilstreckenSpinViewModelFactory = teilstreckenSpinViewModelFactory;
        _cadDocument = cadDocument;
    }

    /// <summary>
    /// The handler is registered for all properties, so this filter keeps unrelated changes from
    /// re-populating the grid.
    /// </summary>
    private void OnChangeOfTeilstreckenErfassungsViewModel(object? sender, PropertyChangedEventArgs args)
    {
        if (args.PropertyName == nameof(TeilstreckenSelectionViewModel.SelectedTeilstrecken) &&
            _aktivesSelectionViewModel.TeilstreckenSelectionViewModel != null)
        {
            // Reads from the shared selection view model rather than from sender, together with
            // its separate total count.
            var selectedTeilstrecken = _aktivesSelectionViewModel.TeilstreckenSelectionViewModel.SelectedTeilstrecken.ToArray();
            SetSelectedTeilstrecken(selectedTeilstrecken, _aktivesSelectionViewModel.TeilstreckenSelectionViewModel.TotalNumberOfSelectedTeilstrecken);
        }
    }

    private void GlobalRefreshTeilstreckenPropertyGrid(GlobalRefreshPropertyGridEvent refreshEvent)
    {
        RefreshPropertyGrid();
    }

    /// <summary>
    ///     Setzt die Properties (neu) um eine Wirkung im PropertyGridControl zu erreichen
    /// </summary>
    internal void RefreshPropertyGrid()
    {
        try
        {
            _aktuellesTeilstreckenSelectionViewModel!.PropertyGridUpdateController.IncrementCachingCounter();
            // Takes a snapshot so SetSelectedTeilstrecken receives a stable array, reusing the
            // previously stored total.
            SetSelectedTeilstrecken(SelectedTeilstrecken.ToArray(), _totalNumberOfSelectedTeilstrecken);
            RefreshBeschriftung(SelectedTeilstrecken);
        }
        finally
        {
            _aktuellesTeilstreckenSelectionViewModel!.PropertyGridUpdateController.DecrementCachingCounter();
        }
    }

    /// <summary>
    ///     Triggert mit Hilfe des EventAggregator die Beschriftung von Teilstrecken
    /// </summary>
    private void RefreshBeschriftung(IEnumerable<Teilstrecke> teilstreckenToUpdate)
    {
        _gewerkAndDocumentEventAggregator.Publish(
            new RefreshBeschriftungEvent(
                teilstreckenToUpdate.SelectMany(t => t.Einbauteile.OfType<PipeSegment>().Select(b => b.ObjectId)).Where(objectId => !string.IsNullOrEmpty(objectId))));
    }

    #region IViewModelActivationHandler

    public void OnActivateViewModel()
    {
        if (_areEventHandlersRegistered)
            return;

        // These defaults are used when the matching selection view model is null, which yields an
        // empty grid.
        var selectedTeilstrecken = new Teilstrecke[0];
        var totalNumberOfSelectedTeilstrecken = 0;

        // The result perspective is checked first; in any other perspective the method returns
        // before registering anything, so the flag stays false and a later activation tries again.
        if (_perspectiveController.ActivePerspective.IsErgebnisSelectionPerspective())
        {
            if (_aktivesSelectionViewModel.ErgebnisSelectionViewModel != null)
            {
                selectedTeilstrecken = _aktivesSelectionViewModel.ErgebnisSelectionViewModel.SelectedTeilstrecken.ToArray();
                totalNumberOfSelectedTeilstrecken = selectedTeilstrecken.Length;
            }
        }
        else if (_perspectiveController.ActivePerspective.IsTeilstreckenSelectionPerspective())
        {
            if (_aktivesSelectionViewModel.TeilstreckenSelectionViewModel != null)
            {
                selectedTeilstrecken = _aktivesSelectionViewModel.TeilstreckenSelectionViewModel.SelectedTeilstrecken.ToArray();
                totalNumberOfSelectedTeilstrecken = _aktivesSelectionViewModel.TeilstreckenSelectionViewModel.TotalNumberOfSelectedTeilstrecken;
            }
        }
        else
        {
            return;
        }

        // Captured only after the perspective check; it is used even in the result perspective
        // because it provides the grid update controller.
        _aktuellesTeilstreckenSelectionViewModel = _aktivesSelectionViewModel.GetSafeTeilstreckenSelectionViewModel();

        // Example: 45 selected enables both optimizations, 5 enables only the read-only
        // optimization, and 0 enables neither.
        _aktuellesTeilstreckenSelectionViewModel.InvokeWithCachedPropertyGridUpdateAsync(
            () => SetSelectedTeilstrecken(selectedTeilstrecken, totalNumberOfSelectedTeilstrecken),
            optimizeReadonlyProperties: selectedTeilstrecken.Length >= 1,
            cacheExpensiveProperties: selectedTeilstrecken.Length >= 30);

        // An empty property name subscribes to every property change through the weak event
        // manager, which is why the handler filters by name.
        PropertyChangedEventManager.AddHandler(_aktuellesTeilstreckenSelectionViewModel, OnChangeOfTeilstreckenErfassungsViewModel, "");

        _activeDocumentEventAggregator.SubscribeForActiveDocument<GlobalRefreshPropertyGridEvent>(GlobalRefreshTeilstreckenPropertyGrid);
        _activeDocumentEventAggregator.SubscribeForActiveDocument<SelectedErgebnisTeilstreckenChangedEvent>(
            OnSelectedErgebnisTeilstreckenChangedEvent);

        // Set only after all subscriptions have succeeded.
        _areEventHandlersRegistered = true;
    }

    public void OnDeactivateViewModel()
    {
        if (!_areEventHandlersRegistered)
            return;

        // Cleared before unsubscribing, so a second deactivation returns early.
        _areEventHandlersRegistered = false;

        _activeDocumentEventAggregator.Unsubscribe<GlobalRefreshPropertyGridEvent>(GlobalRefreshTeilstreckenPropertyGrid);

        _activeDocumentEventAggregator.Unsubscribe<SelectedErgebnisTeilstreckenChangedEvent>(
            OnSelectedErgebnisTeilstreckenChangedEvent);

        // Removes the handler from the same instance it was added to at activation, which is why
        // this happens before the field is nulled.
        PropertyChangedEventManager.RemoveHandler(
            _aktuellesTeilstreckenSelectionViewModel,
            OnChangeOfTeilstreckenErfassungsViewModel,
            string.Empty);

        // Nulled so the result-selection handler ignores events until the next activation.
        _aktuellesTeilstreckenSelectionViewModel = null;
    }

    #endregion IViewModelActivationHandler


    /// <summary>
    /// PageUp and PageDown step the Teilstrecke number of the spin view model; nothing happens
    /// while that number is null.
    /// </summary>
    public void PropertyGrid_OnKeyUp(object sender, KeyEventArgs keyEventArgs)
    {
        var teilstreckenSpinViewModel = _teilstreckenSpinViewModelFactory.Create();
        if (teilstreckenSpinViewModel.TeilstreckenNummer != null)
        {
            if (keyEventArgs.Key is Key.PageUp or Key.PageDown)
            {
                //focus damit nicht nach rechts gesprungen wird bei den PageUp PageDown Events
                var element = Keyboard.FocusedElement;
                if (element is TextBox)
                {
                    var parent = sender as DependencyObject;

                    if (parent != null)
                    {
                        var propertyGridControl = parent.GetVisualChildrenOfType<RadPropertyGrid>(true).FirstOrDefault();
                        Keyboard.Focus(propertyGridControl);
                        Keyboard.Focus(element);
                    }
                }

                // PageDown decrements and PageUp increments the number, for example 7 becomes 6 or
                // 8.
                if (keyEventArgs.Key == Key.PageDown)
                    teilstreckenSpinViewModel.TeilstreckenNummer--;

                if (keyEventArgs.Key == Key.PageUp)
                    teilstreckenSpinViewModel.TeilstreckenNummer++;
            }
        }
    }

    /// <summary>
    /// Only the labels of the edited Teilstrecken are refreshed; the grid itself is not
    /// re-populated.
    /// </summary>
    public void OnTeilstreckenPropertyChanged(string propertyName, IEnumerable<Teilstrecke> editedTeilstrecken)
    {
        RefreshBeschriftung(editedTeilstrecken);
    }
}
