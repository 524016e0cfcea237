/*
 * Lists the parts, nodes, pipe sections and flow paths of a captured pipe network for a dialog,
 * and keeps one selected item per list in step with the selection made elsewhere. The constructor
 * loads the lists once, from the network controller and from the design result (or section
 * selection) held by the active selection. Setting any Selected* property calls
 * OnSelectedItemChanged, which sets SelectedObject to highlight the item through the display
 * service and then builds property grid view models for it. Selection changes from the section
 * selection, the result selection and the aggregator event are mapped onto whichever list
 * TabTreeItemsType names, with a shared flag stopping re-entry. Dispose removes the handlers that
 * the constructor added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Talrovel.Common.Interfaces;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Fluid.Contracts;
using Talrovel.Core.Hydraulic.Fluid.Model;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile.Mischer;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Fließwege;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenBauteile;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenTabelle;
using Talrovel.Core.Hydraulic.UI.Common.Views.PropertyGrid.Bauteile;
using Talrovel.Core.Hydraulic.UI.Common.Views.PropertyGrid.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.Views.Services;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Hydraulic.ViewModels.Events;
using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Teilstrecken;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Trinkwasser.ViewModels;

namespace Talrovel.Studio.Hydraulic.AlleGewerke.ViewModels
{
  /// <summary>
  /// Implements IDisposable because the constructor registers handlers on the selection view models
  /// and the document event aggregator, and only Dispose removes them.
  /// </summary>
  public class NetworkExplorerDialogViewModel : TalrovelDialogViewModel, IDisposable
  {
    /// <summary>
    /// Kept only so that Dispose can unsubscribe the handler registered in the constructor.
    /// </summary>
    private readonly IActiveDocumentEventAggregator _activeDocumentEventAggregator;
    /// <summary>
    /// Both selection sources are read once from the active selection in the constructor and
    /// watched through PropertyChangedEventManager.
    /// </summary>
    private readonly TeilstreckenSelectionViewModel _teilstreckenSelectionViewModel;
    private readonly IErgebnisSelectionViewModel _ergebnisSelectionViewModel;
    private readonly IBauteilAnzeigeService _bauteilAnzeigeService;
    /// <summary>
    /// Each factory is called every time a property grid is built, so each grid gets its own
    /// dependencies object.
    /// </summary>
    private readonly Func<IBauteilEditorViewModelDependencies> _bauteilEditorViewModelDependenciesFactory;
    private readonly Func<ITeilstreckenEigenschaftenDependencies> _teilstreckenEigenschaftenDependenciesFactory;
    /// <summary>
    /// Null when the controller or its Netzwerk is null; Bauteile and Nodes then return null rather
    /// than empty arrays.
    /// </summary>
    private IPipeNetwork _netzwerk;
    private object _selectedObject;
    /// <summary>
    /// Holds the view models currently shown in the property area; its reference changes whenever
    /// the grid must be rebound.
    /// </summary>
    private List<object> _selectedViewModels;

    public IRohrnetzBauteil[] Bauteile
    {
      // Sorts by ObjectId and builds a new array on every read, so a binding that reads it twice
      // gets two different arrays.
      get => _netzwerk?.Bauteile.OrderBy(o => o.ObjectId).Cast<IRohrnetzBauteil>().ToArray();
    }

    /// <summary>
    /// Both controllers are created with a callback that runs ForceRefresh after an edit in their
    /// grid.
    /// </summary>
    private readonly BauteilPropertyGridController _bauteilPropertyGridController;
    private readonly TeilstreckenPropertyGridController _teilstreckenPropertyGridController;

    private IRohrnetzBauteil _selectedBauteil;

    public IRohrnetzBauteil SelectedBauteil
    {
      get => _selectedBauteil;
      set
      {
        // The equality check means that choosing the current item again does not highlight it
        // again or rebuild the grid. It also ends loops between the selection handlers, which
        // often assign the value that is already set.
        if (_selectedBauteil == value)
        {
          return;
        }

        _selectedBauteil = value;

        OnPropertyChanged(nameof(SelectedBauteil));
        OnSelectedItemChanged(value);
      }
    }

    public NetworkNode[] Nodes
    {
      get => _netzwerk?.Nodes.ToArray();
    }

    private NetworkNode _selectedNode;

    public NetworkNode SelectedNode
    {
      get => _selectedNode;
      set
      {
        // The cast to object makes this a pure reference comparison that ignores any == overload
        // on NetworkNode; the same pattern is used for Ringleitung and Teilstrecke.
        if ((object)_selectedNode == value)
        {
          return;
        }

        _selectedNode = value;

        OnPropertyChanged(nameof(SelectedNode));
        OnSelectedItemChanged(value);
      }
    }

    /// <summary>
    /// Holds only the designed flow paths taken from the result's TeilstreckenFolgen; when there is
    /// no result it is empty.
    /// </summary>
    public IAusgelegterFließweg[] Fließwege { get; private set; }
    private IAusgelegterFließweg _selectedFließweg;

    public IAusgelegterFließweg SelectedFließweg
    {
      get => _selectedFließweg;
      set
      {
        if (_selectedFließweg == value)
        {
          return;
        }

        _selectedFließweg = value;

        OnPropertyChanged(nameof(SelectedFließweg));
        OnSelectedItemChanged(value);
      }
    }

    /// <summary>
    /// Filled from the same TeilstreckenFolgen as Fließwege, keeping only the whole-path entries,
    /// which are typed as IFließweg.
    /// </summary>
    public IFließweg[] GesamtFließwege { get; private set; }
    private IFließweg _selectedGesamtFließweg;

    public IFließweg SelectedGesamtFließweg
    {
      get => _selectedGesamtFließweg;
      set
      {
        if (_selectedGesamtFließweg == value)
        {
          return;
        }

        _selectedGesamtFließweg = value;

        OnPropertyChanged(nameof(SelectedGesamtFließweg));
        OnSelectedItemChanged(value);
      }
    }

    /// <summary>
    /// LadeNetzwerk only ever sets this and the other system arrays below to empty arrays, so
    /// lookups in them return null.
    /// </summary>
    public Ringleitung[] Ringleitungen { get; private set; }

    private Ringleitung _selectedRingleitung;

    public Ringleitung SelectedRingleitung
    {
      get => _selectedRingleitung;
      set
      {
        if ((object)_selectedRingleitung == value)
        {
          return;
        }

        _selectedRingleitung = value;

        OnPropertyChanged(nameof(SelectedRingleitung));
        OnSelectedItemChanged(value);
      }
    }

    public ITrinkwasserZirkulationsAnlage[] TrinkwasserZirkulationsAnlagen { get; private set; }

    private ITrinkwasserZirkulationsAnlage _selectedTrinkwasserZirkulationsAnlage;

    public ITrinkwasserZirkulationsAnlage SelectedTrinkwasserZirkulationsAnlage
    {
      get => _selectedTrinkwasserZirkulationsAnlage;
      set
      {
        if (_selectedTrinkwasserZirkulationsAnlage == value)
        {
          return;
        }

        _selectedTrinkwasserZirkulationsAnlage = value;

        OnPropertyChanged(nameof(SelectedTrinkwasserZirkulationsAnlage));
        OnSelectedItemChanged(value);
      }
    }

    public IHydraulischesVerteilsystem[] HydraulischeVerteilsysteme { get; private set; }

    public MischSystem[] MischSysteme { get; private set; }

    public object SelectedObject
    {
      get => _selectedObject;
      set
      {
        // A null value is ignored, so SelectedObject keeps the last object that was shown. For
        // example, if A is selected, then null, then A again, ShowObject is not called the second
        // time.
        if (value != null)
        {
          if (_selectedObject != value)
          {
            _selectedObject = value;
            OnPropertyChanged(nameof(SelectedObject));
            // Dispatches on the runtime type to the matching ShowObject overload, which passes the
            // item to the display service.
            ShowObject(_selectedObject);
          }
        }
      }
    }

    private void OnBauteilPropertyChanged(object sender, BauteilePropertyGridEditedEventArgs args)
    {
      ForceRefresh();
    }

    private void OnTeilstreckenPropertyChanged(object sender, TeilstreckenPropertyGridEditedEventArgs args)
    {
      ForceRefresh();
    }

    /// <summary>
    /// Copies the list into a new List with the same items so that its reference differs. The
    /// SelectedViewModels setter compares references, so assigning the same list would raise no
    /// PropertyChanged and the bound grid would not re-read the edited values.
    /// </summary>
    private void ForceRefresh()
    {
      if (SelectedViewModels != null)
      {
        var items = SelectedViewModels;
        SelectedViewModels = items.ToList();
      }
    }

    /// <summary>
    /// Called by every Selected* setter and also public. SelectedObject is set before the grid is
    /// built, so the item is highlighted even when the grid creation returns nothing.
    /// </summary>
    public void OnSelectedItemChanged(object selectedObject)
    {
      SelectedObject = selectedObject;

      switch (selectedObject)
      {
        // Only top-level parts (no ParentBauteil) get a parts grid; sub-parts fall through to the
        // default branch.
        case IRohrnetzBauteil rohrnetzBauteil when  rohrnetzBauteil.ParentBauteil == null:
        {
          // Casts to the concrete dependencies class, so a factory that returns a different
          // implementation causes an InvalidCastException here.
          var dependencies = (BauteilEigenschaftenDependencies) _bauteilEditorViewModelDependenciesFactory();
          var items = _bauteilPropertyGridController.CreateViewModels(new [] {rohrnetzBauteil}, dependencies);
          // If the controller returns null, SelectedViewModels becomes null, and a later
          // ForceRefresh then does nothing.
          SelectedViewModels = items?.Cast<object>().ToList();
        }
          break;
        case Teilstrecke teilstrecke:
        {
          var dependencies = _teilstreckenEigenschaftenDependenciesFactory();
          var items = _teilstreckenPropertyGridController.CreateViewModels(new []{teilstrecke}, dependencies);
          SelectedViewModels = items?.Cast<object>().ToList();
        }
          break;
        // Nodes, flow paths, ring mains and null all land here. With null, SelectedObject keeps
        // its old value, but the grid is still replaced.
        default:
        {
          //Hack damit es immer nur ein TabControl SelectedItem gibt.
          SelectedViewModels = new List<object> {new NullViewModel()};
        }
          break;
      }
    }

    public List<object> SelectedViewModels
    {
      get => _selectedViewModels;
      set
      {
        // Compares references, so only a new list instance raises PropertyChanged; ForceRefresh
        // depends on this.
        if (value != _selectedViewModels)
        {
          _selectedViewModels = value;
          OnPropertyChanged(nameof(SelectedViewModels));
        }
      }
    }
    public Teilstrecke[] Teilstrecken { get; private set; }

    private Teilstrecke _selectedTeilstrecke;

    public Teilstrecke SelectedTeilstrecke
    {
      get => _selectedTeilstrecke;
      set
      {
        if ((object)_selectedTeilstrecke == value)
        {
          return;
        }

        _selectedTeilstrecke = value;

        OnPropertyChanged(nameof(SelectedTeilstrecke));
        OnSelectedItemChanged(value);
      }
    }

    /// <summary>
    /// Set only in LadeNetzwerk. None of these flags raise PropertyChanged, so a binding sees only
    /// the values present when it first reads them.
    /// </summary>
    public bool IstKeineAuslegungVerfügbar { get; set; }

    /// <summary>
    /// The flags below are not assigned in this class, so they stay false unless they are set from
    /// outside.
    /// </summary>
    public bool IstTrinkwasserZirkulationsAnlageVerfügbar { get; set; }

    public bool IstHydraulischesVerteilsystemVerfügbar { get; set; }

    public bool SindRingleitungenVerfügbar { get; set; }

    public bool SindMischerSchaltungenVerfügbar { get; set; }

    public NetworkExplorerDialogViewModel(IActiveDocumentEventAggregator activeDocumentEventAggregator,
      IAktivesSelectionViewModel aktivesSelectionViewModel,
      IBauteilAnzeigeService bauteilAnzeigeService,
      Func<IBauteilEditorViewModelDependencies> bauteilEditorViewModelDependenciesFactory,
      Func<ITeilstreckenEigenschaftenDependencies> teilstreckenEigenschaftenDependenciesFactory,
      INetzwerkErfassungsController netzwerkErfassungsController)
    {
      _activeDocumentEventAggregator = activeDocumentEventAggregator;
      // Both selection view models must be assigned before LadeNetzwerk runs, because it reads
      // from them.
      _teilstreckenSelectionViewModel = aktivesSelectionViewModel.GetSafeTeilstreckenSelectionViewModel();
      _ergebnisSelectionViewModel = aktivesSelectionViewModel.GetSafeErgebnisSelectionViewModel();
      _bauteilAnzeigeService = bauteilAnzeigeService;
      _bauteilEditorViewModelDependenciesFactory = bauteilEditorViewModelDependenciesFactory;
      _teilstreckenEigenschaftenDependenciesFactory = teilstreckenEigenschaftenDependenciesFactory;

      activeDocumentEventAggregator
        .SubscribeForActiveDocument<SelectedErgebnisTeilstreckenChangedEvent>(OnSelectedTeilstreckenChangedEvent);

      // An empty property name registers the handler for every property change; the handlers then
      // filter on PropertyName themselves.
      PropertyChangedEventManager.AddHandler(_teilstreckenSelectionViewModel, OnChangeOfTeilstreckenErfassungsViewModel, string.Empty);
      PropertyChangedEventManager.AddHandler(_ergebnisSelectionViewModel, OnChangeOfErgebnisViewModel, string.Empty);

      _bauteilPropertyGridController = new BauteilPropertyGridController(OnBauteilPropertyChanged);
      _teilstreckenPropertyGridController = new TeilstreckenPropertyGridController(OnTeilstreckenPropertyChanged);

      // Runs last because it uses the fields assigned above.
      LadeNetzwerk(netzwerkErfassungsController);
    }

    /// <summary>
    /// Each cast yields null for every type but the matching one, so only the overload for the
    /// actual type acts. VersorgungsBereich is not in this list and is never shown from here.
    /// </summary>
    /// <summary>
    /// Fills the lists from the network the trade captured and from the design result of the result selection
    /// (the sections of the section selection while there is no result).
    /// </summary>
    private void LadeNetzwerk(INetzwerkErfassungsController netzwerkErfassungsController)
    {
      // A null controller leaves the network null, so the parts and node lists are null.
      _netzwerk = netzwerkErfassungsController?.Netzwerk;
      var auslegungsErgebnis = _ergebnisSelectionViewModel?.AuslegungsErgebnis;
      IstKeineAuslegungVerfügbar = auslegungsErgebnis == null;
      // Source order: the design result's sections first, then the section selection's sections,
      // then an empty list. So the Teilstrecken array is never null.
      Teilstrecken = (auslegungsErgebnis?.Teilstrecken ?? _teilstreckenSelectionViewModel?.Teilstrecken ?? Enumerable.Empty<Teilstrecke>()).ToArray();
      // A single sequence is split by type into two lists. Entries of neither type are dropped,
      // and an entry that implements both types appears in both lists.
      var fließwege = auslegungsErgebnis?.TeilstreckenFolgen?.ToArray() ?? new ITeilstreckenFolge[0];
      Fließwege = fließwege.OfType<IAusgelegterFließweg>().ToArray();
      GesamtFließwege = fließwege.OfType<IGesamtFließweg>().Cast<IFließweg>().ToArray();
      Ringleitungen = new Ringleitung[0];
      TrinkwasserZirkulationsAnlagen = new ITrinkwasserZirkulationsAnlage[0];
      HydraulischeVerteilsysteme = new IHydraulischesVerteilsystem[0];
      MischSysteme = new MischSystem[0];
    }

    private void ShowObject(object selectedObject)
    {
      ShowObject(selectedObject as NetworkNode);
      ShowObject(selectedObject as IRohrnetzBauteil);
      ShowObject(selectedObject as IGesamtFließweg);
      ShowObject(selectedObject as Ringleitung);
      ShowObject(selectedObject as Teilstrecke);
      ShowObject(selectedObject as IAusgelegterFließweg);
      ShowObject(selectedObject as IZirkulationsKreis);
      ShowObject(selectedObject as MischerSchaltung);
    }

    private void ShowObject(NetworkNode networkNode)
    {
      if (networkNode != null)
      {
        // Keeps the display unchanged when the current SelectedBauteil is already connected to
        // this node. Otherwise it shows the main part of the node's first attached part, and a
        // node with no attached parts passes null, which the overload below ignores.
        if (SelectedBauteil == null ||
            !SelectedBauteil.Anschlüsse.Select(a => a.Node).Contains(networkNode))
        {
          var bauteil = networkNode.AngeschlosseneEinbauteile.FirstOrDefault()?.HauptBauteil;
          ShowObject(bauteil);
        }
      }
    }

    private void ShowObject(IRohrnetzBauteil rohrnetzBauteil)
    {
      // A null part, or one with an empty ObjectId, is not shown.
      if (string.IsNullOrEmpty(rohrnetzBauteil?.ObjectId))
      {
        return;
      }

      _bauteilAnzeigeService.Show(new[] { rohrnetzBauteil }, true, null, true);
    }

    private void ShowObject(Teilstrecke teilstrecke)
    {
      if(teilstrecke == null)
      {
        return;
      }

      _bauteilAnzeigeService.Show(new[] { teilstrecke }, true, true);
    }

    private void ShowObject(Ringleitung ringleitung)
    {
      if(ringleitung == null)
      {
        return;
      }

      // A ring main is shown through its sections rather than as a single object.
      _bauteilAnzeigeService.Show(ringleitung.Teilstrecken, null, true);
    }

    private void ShowObject(IGesamtFließweg fließweg)
    {
      if(fließweg == null)
      {
        return;
      }

      // Both kinds of flow path are passed as IFließweg to the same display overload.
      _bauteilAnzeigeService.Show((IFließweg)fließweg, true);
    }

    private void ShowObject(IAusgelegterFließweg fließweg)
    {
      if(fließweg == null)
      {
        return;
      }

      _bauteilAnzeigeService.Show((IFließweg)fließweg, true);
    }

    private void ShowObject(IZirkulationsKreis zirkulationsKreis)
    {
      if(zirkulationsKreis == null)
      {
        return;
      }

      _bauteilAnzeigeService.Show(zirkulationsKreis, true);
    }

    private void ShowObject(VersorgungsBereich versorgungsBereich)
    {
      if(versorgungsBereich == null)
      {
        return;
      }

      _bauteilAnzeigeService.Show(versorgungsBereich.Teilstrecken, null, true);
    }

    private void ShowObject(MischerSchaltung mischerSchaltung)
    {
      if (mischerSchaltung == null)
      {
        return;
      }

      _bauteilAnzeigeService.Show(new []{mischerSchaltung.Mischer }, true, null, true);
    }

    public Type TabTreeItemsType { get; set; }

    /// <summary>
    /// One flag is shared by all three incoming selection handlers. Selections that this class
    /// makes can raise changes in the watched view models, and the flag makes those echoes return
    /// at once instead of re-entering. Each handler resets it in finally, so an exception does not
    /// leave it set.
    /// </summary>
    private bool _isRecursiveCall;


    private void OnChangeOfTeilstreckenErfassungsViewModel(object sender, PropertyChangedEventArgs args)
    {
      if(_isRecursiveCall)
      {
        return;
      }
      try
      {
        _isRecursiveCall = true;

        // Only the first selected section or part is followed; if the selection is empty, null is
        // passed on.
        if (args.PropertyName == nameof(TeilstreckenSelectionViewModel.SelectedTeilstrecken))
        {
          OnChangeOfSelectedTeilstrecke(_teilstreckenSelectionViewModel.SelectedTeilstrecken.FirstOrDefault());
        }
        else if (args.PropertyName == nameof(TeilstreckenSelectionViewModel.SelectedBauteile))
        {
          OnChangeOfSelectedBauteil(_teilstreckenSelectionViewModel.SelectedBauteile.FirstOrDefault());
        }
      }
      finally
      {
        _isRecursiveCall = false;
      }
    }

    private void OnChangeOfSelectedBauteil(IRohrnetzBauteil selectedBauteil)
    {
      // TabTreeItemsType decides which list follows the external selection. A null type matches
      // none of the checks, because IsAssignableFrom(null) is false, so it goes to the section
      // branch.
      if (typeof(IRohrnetzBauteil).IsAssignableFrom(TabTreeItemsType))
      {
        SelectedBauteil = selectedBauteil;
      }
      else if (typeof(NetworkNode).IsAssignableFrom(TabTreeItemsType))
      {
        // Keeps the current node when it already holds the part; otherwise it selects the node of
        // the part's first connection.
        if (SelectedNode == null ||
            !SelectedNode.AngeschlosseneEinbauteile.Select(eb => eb.HauptBauteil).Contains(selectedBauteil))
        {
          var networkNode = selectedBauteil?.Anschlüsse.First().Node;
          SelectedNode = networkNode;
        }
      }
      else
      {
        // For every other tab type, the part is turned into the first section that contains it and
        // handled by the section logic. For example, with a flow path tab, selecting a part
        // selects the flow path that contains that part's section.
        if (SelectedTeilstrecke == null || !SelectedTeilstrecke.Bauteile.Contains(selectedBauteil))
        {
          var teilstrecke = Teilstrecken.FirstOrDefault(ts => ts.Bauteile.Contains(selectedBauteil));
          OnChangeOfSelectedTeilstrecke(teilstrecke);
        }
      }
    }

    private void OnChangeOfSelectedTeilstrecke(Teilstrecke selectedTeilstrecke)
    {
      // Branches are checked in order, so a type that matches more than one check takes the first
      // one.
      if (typeof(Teilstrecke).IsAssignableFrom(TabTreeItemsType))
      {
        SelectedTeilstrecke = selectedTeilstrecke;
      }
      else if (typeof(IGesamtFließweg).IsAssignableFrom(TabTreeItemsType))
      {
        // Keeps the current whole path when it already contains the section, so the selection does
        // not jump between paths that share sections.
        if (SelectedGesamtFließweg == null || !SelectedGesamtFließweg.Teilstrecken.Contains(selectedTeilstrecke))
        {
          SelectedGesamtFließweg =
            GesamtFließwege.FirstOrDefault(fw => fw.Teilstrecken.Contains(selectedTeilstrecke));
        }
      }
      else if(typeof(IAusgelegterFließweg).IsAssignableFrom(TabTreeItemsType))
      {
        if(SelectedFließweg == null || !SelectedFließweg.Teilstrecken.Contains(selectedTeilstrecke))
        {
          SelectedFließweg = Fließwege?.FirstOrDefault(fw => fw.Teilstrecken.Contains(selectedTeilstrecke));
        }

        // If no designed path contains the section but the selected whole path does, it picks
        // again from GesamtFließwege the first whole path that contains the section.
        if(SelectedFließweg == null && SelectedGesamtFließweg != null &&
           SelectedGesamtFließweg.Teilstrecken.Contains(selectedTeilstrecke))
        {
          SelectedGesamtFließweg =
            GesamtFließwege.FirstOrDefault(fw => fw.Teilstrecken.Contains(selectedTeilstrecke));
        }
      }
      else if(typeof(Ringleitung).IsAssignableFrom(TabTreeItemsType))
      {
        // Ringleitungen and TrinkwasserZirkulationsAnlagen are empty, so these two branches set
        // the selection to null.
        if(SelectedRingleitung == null || !SelectedRingleitung.Teilstrecken.Contains(selectedTeilstrecke))
        {
          SelectedRingleitung =
            Ringleitungen.FirstOrDefault(fw => fw.Teilstrecken.Contains(selectedTeilstrecke));
        }
      }
      else if(typeof(ITrinkwasserZirkulationsAnlage).IsAssignableFrom(TabTreeItemsType))
      {
        if(SelectedTrinkwasserZirkulationsAnlage == null ||
           !SelectedTrinkwasserZirkulationsAnlage.Teilstrecken.Contains(selectedTeilstrecke))
        {
          SelectedTrinkwasserZirkulationsAnlage =
            TrinkwasserZirkulationsAnlagen.FirstOrDefault(fw => fw.Teilstrecken.Contains(selectedTeilstrecke));
        }
      }
    }

    private void OnSelectedTeilstreckenChangedEvent(SelectedErgebnisTeilstreckenChangedEvent obj)
    {
      if(_isRecursiveCall)
      {
        return;
      }
      try
      {
        _isRecursiveCall = true;
        // The event carries view models; only the Teilstrecke of the first one is used, or null
        // when there are none.
        OnChangeOfSelectedTeilstrecke(obj.SelectedTeilstrecken.Select(vm => vm.Teilstrecke).FirstOrDefault());
      }
      finally
      {
        _isRecursiveCall = false;
      }
    }

    private void OnChangeOfErgebnisViewModel(object sender, PropertyChangedEventArgs args)
    {
      if (_isRecursiveCall)
      {
        return;
      }
      try
      {
        _isRecursiveCall = true;

        // Only changes to SelectedBauteilViewModels are handled; the part of the first view model
        // is followed.
        if (args.PropertyName == nameof(ErgebnisSelectionViewModel.SelectedBauteilViewModels))
        {
          OnChangeOfSelectedBauteil(_ergebnisSelectionViewModel.SelectedBauteilViewModels.FirstOrDefault()?.RohrnetzBauteil);
        }
      }
      finally
      {
        _isRecursiveCall = false;
      }
    }

    public void Dispose()
    {
      // Removes the handlers with the same sources, methods and empty property name that the
      // constructor used.
      PropertyChangedEventManager.RemoveHandler(_ergebnisSelectionViewModel, OnChangeOfErgebnisViewModel, String.Empty);
      PropertyChangedEventManager.RemoveHandler(_teilstreckenSelectionViewModel, OnChangeOfTeilstreckenErfassungsViewModel,
        String.Empty);
      _activeDocumentEventAggregator.Unsubscribe<SelectedErgebnisTeilstreckenChangedEvent>(OnSelectedTeilstreckenChangedEvent);
    }
  }
}
