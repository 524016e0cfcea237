/*
 * Adapts a result-selection view model, taken from the active selection, into one bindable object
 * with a selection for flow paths, sections and components. Activation fetches that view model,
 * raises a change for every property, then listens weakly to three of its properties and
 * subscribes to three selection events on the global aggregator; deactivation removes them again.
 * Setters coming from the view write the selection into the view model, with one reentrancy flag
 * per kind, and may zoom to the affected sections. Events from the view model only re-raise
 * PropertyChanged. Flow paths and their view models are mapped to each other by matching ids.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.ViewModels.Events;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;

public class StudioToCoreUiViewModelAdapter : IViewModelActivationHandler, INotifyPropertyChanged
{
    private readonly IAktivesSelectionViewModel           _aktivesSelectionViewModel;
    private readonly IGlobalEventAggregator               _globalEventAggregator;
    /// <summary>
    /// Set only after a view model was found, so a failed activation is retried on the next call.
    /// Protected so overriding activation methods can read it.
    /// </summary>
    protected        bool                                 IsViewModelActivated;
    /// <summary>
    /// Null until activation succeeds; every getter reads it with ?. so bindings see null or false
    /// before then.
    /// </summary>
    private          IErgebnisSelectionViewModel  _ergebnisSelectionViewModel;
    /// <summary>
    /// One flag per selection kind: while a setter writes into the view model, a nested call for
    /// the same kind returns at once instead of writing again.
    /// </summary>
    private          bool                                 _recursiveCallFließwege;
    private          bool                                 _recursiveCallTeilstrecken;
    private          bool                                 _recursiveCallBauteile;
    /// <summary>
    /// True by default; set to false only for the duration of the full refresh after a new result,
    /// so that refresh does not zoom.
    /// </summary>
    private          bool                                 _isZoomEnabled = true;

    public StudioToCoreUiViewModelAdapter(IAktivesSelectionViewModel aktivesSelectionViewModel, IGlobalEventAggregator globalEventAggregator)
    {
        _aktivesSelectionViewModel = aktivesSelectionViewModel;
        _globalEventAggregator     = globalEventAggregator;
    }

    public virtual void OnActivateViewModel()
    {
        if (IsViewModelActivated)
            return;

        // A null result returns before the flag is set, leaving the adapter inactive.
        _ergebnisSelectionViewModel = _aktivesSelectionViewModel.GetSafeErgebnisSelectionViewModel();
        if (_ergebnisSelectionViewModel == null)
            return;

        // The full refresh comes before the handlers are added, so the first values are pushed
        // even though no change has yet been raised.
        UpdateView();

        // PropertyChangedEventManager holds the handlers weakly and calls each one only for the
        // named property.
        PropertyChangedEventManager.AddHandler(_ergebnisSelectionViewModel, OnChangeOfTeilstreckeErgebnisViewModelCollection, nameof(IErgebnisSelectionViewModel.TeilstreckeErgebnisViewModelCollection));
        PropertyChangedEventManager.AddHandler(_ergebnisSelectionViewModel, OnChangeOfIstErgebnisUpToDate,                     nameof(IErgebnisSelectionViewModel.IstErgebnisUpToDate));
        PropertyChangedEventManager.AddHandler(_ergebnisSelectionViewModel, OnChangeOfAuslegungsErgebnis,                      nameof(IErgebnisSelectionViewModel.AuslegungsErgebnis));

        _globalEventAggregator.Subscribe<SelectedErgebnisFließwegeChangedEvent>(OnChangeOfSelectedFließwegeInViewModel);
        _globalEventAggregator.Subscribe<SelectedErgebnisTeilstreckenChangedEvent>(OnChangeOfSelectedTeilstreckenInViewModel);
        _globalEventAggregator.Subscribe<SelectedErgebnisBauteileChangedEvent>(OnChangeOfSelectedBauteileInViewModel);

        IsViewModelActivated = true;
    }

    private void OnChangeOfTeilstreckeErgebnisViewModelCollection(object sender, PropertyChangedEventArgs args)
    {
        OnPropertyChangedSelectedFließwege();
    }

    public virtual void OnDeactivateViewModel()
    {
        if (!IsViewModelActivated)
            return;

        // The flag is cleared before the null check, so a later activation can run again even when
        // no view model was ever found.
        IsViewModelActivated = false;

        if (_ergebnisSelectionViewModel == null)
            return;

        _globalEventAggregator.Unsubscribe<SelectedErgebnisFließwegeChangedEvent>(OnChangeOfSelectedFließwegeInViewModel);
        _globalEventAggregator.Unsubscribe<SelectedErgebnisBauteileChangedEvent>(OnChangeOfSelectedBauteileInViewModel);
        _globalEventAggregator.Unsubscribe<SelectedErgebnisTeilstreckenChangedEvent>(OnChangeOfSelectedTeilstreckenInViewModel);

        PropertyChangedEventManager.RemoveHandler(_ergebnisSelectionViewModel, OnChangeOfAuslegungsErgebnis,                      nameof(IErgebnisSelectionViewModel.AuslegungsErgebnis));
        PropertyChangedEventManager.RemoveHandler(_ergebnisSelectionViewModel, OnChangeOfIstErgebnisUpToDate,                     nameof(IErgebnisSelectionViewModel.IstErgebnisUpToDate));
        PropertyChangedEventManager.RemoveHandler(_ergebnisSelectionViewModel, OnChangeOfTeilstreckeErgebnisViewModelCollection, nameof(IErgebnisSelectionViewModel.TeilstreckeErgebnisViewModelCollection));
    }

    public IEnumerable<Teilstrecke> SelectedFließwegTeilstrecken
    {
        // Fallback chain: the sections of the selected flow path in flow direction; with no flow
        // path selected, all sections of the view model; if that is null, the selected sections.
        get { return SelectedFließweg?.TeilstreckenInFließrichtung ?? _ergebnisSelectionViewModel?.Teilstrecken ?? SelectedTeilstrecken; }
    }

    private void UpdateView()
    {
        // An empty property name tells WPF bindings that all properties of the object changed.
        OnPropertyChanged(string.Empty);
    }

    public IEnumerable<Core.Hydraulic.Fließwege.ITeilstreckenFolge> SelectedFließwege
    {
        // Reads the selected view models and maps them back to flow paths through their ids.
        get { return ConvertFließwegViewModelsToFließwege(_ergebnisSelectionViewModel?.SelectedFließwegeViewModels); }
        set
        {
            // Writes first, then notifies, so bindings read the selection as it is after the view
            // model took it.
            OnChangeOfSelectedFließwegeInView(value);
            OnPropertyChangedSelectedFließwege();
        }
    }

    public Core.Hydraulic.Fließwege.ITeilstreckenFolge SelectedFließweg
    {
        get { return SelectedFließwege.FirstOrDefault(); }
        // Null clears the selection; any other value becomes a one-element array. The getter
        // returns only the first of several selected flow paths.
        set { SelectedFließwege = value != null ? new[] {value} : null; }
    }

    private void OnPropertyChangedSelectedFließwege()
    {
        // BetriebsFall and SelectedFließwegTeilstrecken are derived from the selected flow path,
        // so they are notified together with it.
        OnPropertyChanged(nameof(SelectedFließwege));
        OnPropertyChanged(nameof(SelectedFließweg));
        OnPropertyChanged(nameof(BetriebsFall));
        OnPropertyChanged(nameof(SelectedFließwegTeilstrecken));
    }

    public IAuslegungsErgebnis AuslegungsErgebnis
    {
        get { return _ergebnisSelectionViewModel?.AuslegungsErgebnis; }
    }

    public BetriebsFall? BetriebsFall
    {
        get
        {
            // Read once, since each read of SelectedFließweg rebuilds the whole mapping.
            var selectedFließweg = SelectedFließweg;
            if (selectedFließweg == null)
                return null;

            // Checked in fixed priority: a flow path with both Schmutzwasser and Abwasser sections
            // gives Abwasser. A path with none of the three media gives null.
            if (selectedFließweg.TeilstreckenInFließrichtung.Any(ts => ts.Medium == Medium.Abwasser))
                return Core.Hydraulic.Teilstrecken.BetriebsFall.Abwasser;

            if (selectedFließweg.TeilstreckenInFließrichtung.Any(ts => ts.Medium == Medium.Schmutzwasser))
                return Core.Hydraulic.Teilstrecken.BetriebsFall.Schmutzwasser;

            if (selectedFließweg.TeilstreckenInFließrichtung.Any(ts => ts.Medium == Medium.Flüssigdung))
                return Core.Hydraulic.Teilstrecken.BetriebsFall.Flüssigdung;

            return null;
        }
    }

    public IEnumerable<Teilstrecke> SelectedTeilstrecken
    {
        get { return _ergebnisSelectionViewModel?.SelectedTeilstrecken; }
        set
        {
            OnChangeOfSelectedTeilstreckenInView(value);
            OnPropertyChangedSelectedTeilstrecken();
        }
    }

    private void OnPropertyChangedSelectedTeilstrecken()
    {
        // SelectedTeilstrecke comes from the same view model, so it is notified with the list.
        OnPropertyChanged(nameof(SelectedTeilstrecken));
        OnPropertyChanged(nameof(SelectedTeilstrecke));
    }

    public Teilstrecke SelectedTeilstrecke
    {
        get { return _ergebnisSelectionViewModel?.SelectedTeilstrecke; }
    }

    public bool IstErgebnisUpToDate
    {
        get { return _ergebnisSelectionViewModel?.IstErgebnisUpToDate ?? false; }
    }

    public IEnumerable<IRohrnetzBauteil> SelectedBauteile
    {
        get { return _ergebnisSelectionViewModel?.SelectedBauteile; }
        set
        {
            OnChangeOfSelectedBauteileInView(value);
            OnPropertyChangedSelectedBauteile();
        }
    }

    private void OnPropertyChangedSelectedBauteile()
    {
        OnPropertyChanged(nameof(SelectedBauteile));
    }

    private void OnChangeOfSelectedFließwegeInViewModel(SelectedErgebnisFließwegeChangedEvent obj)
    {
        OnPropertyChangedSelectedFließwege();
    }

    private IEnumerable<Core.Hydraulic.Fließwege.ITeilstreckenFolge> ConvertFließwegViewModelsToFließwege(IEnumerable<IFließwegErgebnisViewModel> viewModels)
    {
        // A null input becomes an empty array; the array also keeps the input from being
        // enumerated more than once.
        var viewModelsArray = viewModels?.ToArray() ?? new IFließwegErgebnisViewModel[0];
        if (viewModelsArray.Any())
        {
            if (AuslegungsErgebnis?.TeilstreckenFolgen != null)
            {
                // ToDictionary throws ArgumentException if two entries share an Id, so the ids in
                // TeilstreckenFolgen must be unique.
                var fließwegeDictionary = AuslegungsErgebnis?.TeilstreckenFolgen
                                                            .ToDictionary(fw => fw.Id,
                                                                          fw => fw);

                // Deferred query that keeps the order of the view models and drops those whose id
                // is not in the result. Example: view models with ids 3 and 7 and a result holding
                // only 3 give one flow path.
                return viewModelsArray.Select(fwViewModel => new {fwViewModel, fwViewModel.FließwegId})
                                      .Select(a => new {a, fließweg = fließwegeDictionary.TryGetValue(a.fwViewModel.FließwegId, out var value) ? value : null})
                                      .Where(a => a.fließweg != null)
                                      .Select(a => a.fließweg);
            }
        }

        return Enumerable.Empty<Core.Hydraulic.Fließwege.ITeilstreckenFolge>();
    }

    private void OnChangeOfSelectedFließwegeInView(IEnumerable<Core.Hydraulic.Fließwege.ITeilstreckenFolge> fließwegeToSelect)
    {
        if (_recursiveCallFließwege)
            return;

        try
        {
            _recursiveCallFließwege = true;

            // ToArray runs the mapping once before it is assigned, so the view model gets a fixed
            // array and not a lazy query.
            var viewModelsToSelect = ConvertFließwegeToFließwegViewModels(fließwegeToSelect).ToArray();

            _ergebnisSelectionViewModel.SelectedFließwegeViewModels = viewModelsToSelect;

            // Zooms to the distinct sections of all chosen flow paths. A null selection writes an
            // empty array and does not zoom.
            if (_isZoomEnabled && fließwegeToSelect != null)
                _ergebnisSelectionViewModel.Zoom(fließwegeToSelect.SelectMany(fw => fw.TeilstreckenInFließrichtung).Distinct());
        }
        finally
        {
            _recursiveCallFließwege = false;
        }
    }

    private IEnumerable<IFließwegErgebnisViewModel> ConvertFließwegeToFließwegViewModels(IEnumerable<Core.Hydraulic.Fließwege.ITeilstreckenFolge> fließwege)
    {
        var fließwegeArray = fließwege?.ToArray() ?? new Core.Hydraulic.Fließwege.ITeilstreckenFolge[0];
        if (fließwegeArray.Any())
        {
            if (_ergebnisSelectionViewModel?.FließwegeViewModels != null)
            {
                // Same mapping in the other direction, keyed by FließwegId; a duplicate FließwegId
                // makes ToDictionary throw.
                var fließwegeDictionary = _ergebnisSelectionViewModel?.FließwegeViewModels
                                                                      .ToDictionary(fw => fw.FließwegId,
                                                                                    fw => fw);

                return fließwegeArray.Select(fließweg => new
                                      {
                                          fließweg,
                                          fließweg.Id
                                      })
                                     .Select(a => new
                                                  {
                                                      a,
                                                      viewModel = fließwegeDictionary.TryGetValue(a.fließweg.Id, out var value) ? value : null
                                                  })
                                     .Where(a => a.viewModel != null)
                                     .Select(a => a.viewModel);
            }
        }

        return Enumerable.Empty<IFließwegErgebnisViewModel>();
    }

    private void OnChangeOfSelectedTeilstreckenInViewModel(SelectedErgebnisTeilstreckenChangedEvent obj)
    {
        // Only notifies; the selection is not written back, so view-model events cannot loop into
        // the view-model setters.
        OnPropertyChangedSelectedTeilstrecken();
    }

    private void OnChangeOfSelectedTeilstreckenInView(IEnumerable<Teilstrecke> teilstreckenToSelect)
    {
        if (_recursiveCallTeilstrecken)
            return;

        try
        {
            _recursiveCallTeilstrecken = true;

            _ergebnisSelectionViewModel.SelectedTeilstrecken    = teilstreckenToSelect;
            // Selecting sections clears any selected component view models.
            _ergebnisSelectionViewModel.SelectedBauteilViewModels = Enumerable.Empty<Core.Hydraulic.UI.Common.ViewModels.TeilstreckenBauteile.TeilstreckenBauteilViewModel>();
            if (_isZoomEnabled)
            {
                // Zooms to the selection read back from the view model rather than to the input,
                // so the zoom follows what the view model kept.
                _ergebnisSelectionViewModel.Zoom(SelectedTeilstrecken);
            }
        }
        finally
        {
            _recursiveCallTeilstrecken = false;
        }
    }

    private void OnChangeOfSelectedBauteileInViewModel(SelectedErgebnisBauteileChangedEvent obj)
    {
        OnPropertyChangedSelectedBauteile();
    }

    private void OnChangeOfSelectedBauteileInView(IEnumerable<IRohrnetzBauteil> bauteileToSelect)
    {
        if (_recursiveCallBauteile)
            return;

        try
        {
            _recursiveCallBauteile = true;

            var rohrnetzbauteilToSelectArray = bauteileToSelect?.ToArray() ?? new IRohrnetzBauteil[0];
            // Only the first component with a non-empty ObjectId is used. Example: components with
            // ids "", "A" and "B" select by "A" alone.
            var firstBauteilWithObjectId = rohrnetzbauteilToSelectArray.FirstOrDefault(b => !string.IsNullOrEmpty(b.ObjectId));

            if (firstBauteilWithObjectId != null)
            {
                // Selection by component only works when the view model is the concrete
                // ErgebnisSelectionViewModel; with any other implementation nothing is selected,
                // though the zoom below still runs.
                if (_ergebnisSelectionViewModel is ErgebnisSelectionViewModel internalErgebnisSelectionViewModel)
                {
                    internalErgebnisSelectionViewModel.SelectFließwegUndTeilstreckeVonBauteil(firstBauteilWithObjectId.ObjectId, null, false);
                }
            }

            if (_isZoomEnabled && firstBauteilWithObjectId != null)
            {
                // Zooms to the sections selected after the flow path and section were chosen from
                // the component.
                _ergebnisSelectionViewModel.Zoom(SelectedTeilstrecken);
            }
        }
        finally
        {
            _recursiveCallBauteile = false;
        }
    }

    private void OnChangeOfIstErgebnisUpToDate(object sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(nameof(IstErgebnisUpToDate));
    }

    private void OnChangeOfAuslegungsErgebnis(object sender, PropertyChangedEventArgs e)
    {
        // The previous zoom setting is kept and restored in finally, so the full refresh for a new
        // result runs without zooming and an exception cannot leave zoom switched off.
        var backupIsZoomEnabled = _isZoomEnabled;
        try
        {
            _isZoomEnabled = false;
            OnPropertyChanged(string.Empty);
        }
        finally
        {
            _isZoomEnabled = backupIsZoomEnabled;
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        // CallerMemberName fills in the calling member's name when no property name is passed.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
