/*
 * Holds the selection made over a design result: flow-path view models built from the result, the
 * selected flow paths, sections and components, and the section rows of the first selected flow
 * path. Each selection setter turns null into empty, drops null entries and ignores an unchanged
 * sequence. On a real change it raises PropertyChanged, publishes a global event with Document as
 * sender and asks for the selection to be highlighted in the drawing. A new result keeps the
 * earlier selections by id. Highlighting happens only between OnActivateViewModel and
 * OnDeactivateViewModel. Operations that change several selections run inside the block from
 * CreateBlockToDisableAccentuationOfSelectionInCadDocument.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenBauteile;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenTabelle;
using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Events;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using MediaColor = System.Windows.Media.Color;

namespace Talrovel.Studio.Hydraulic.ViewModels.Selection
{
    /// <summary>
    /// Result selection of one trade and drawing: the flow paths of the design result, the selected flow path,
    /// its selected sections and components. Selection changes are published as global events with the
    /// drawing as sender and highlighted in the drawing while the view model is active.
    /// </summary>
    public class ErgebnisSelectionViewModel : SelectionViewModel, IErgebnisSelectionViewModel
    {
        private readonly IGlobalEventAggregator _globalEventAggregator;
        private readonly IBerechnungsController _berechnungsController;
        private readonly IBauteilAnzeigeService _bauteilAnzeigeService;
        private readonly ICadAccentuationService _cadAccentuationService;

        private IAuslegungsErgebnis _auslegungsErgebnis;
        private bool _istErgebnisUpToDate;
        /// <summary>
        /// Gates AccentuateSelectionInCadDocument; set only by OnActivateViewModel and
        /// OnDeactivateViewModel.
        /// </summary>
        private bool _isViewModelActivated;
        /// <summary>
        /// These arrays start empty and are never set to null, which SequenceEqual, IndexOf and
        /// Contains below rely on.
        /// </summary>
        private IFließwegErgebnisViewModel[] _fließwegeViewModels = new IFließwegErgebnisViewModel[0];
        private IFließwegErgebnisViewModel[] _selectedFließwegeViewModels = new IFließwegErgebnisViewModel[0];
        private Teilstrecke[] _selectedTeilstrecken = new Teilstrecke[0];
        private IRohrnetzBauteil[] _selectedBauteile = new IRohrnetzBauteil[0];
        private TeilstreckeErgebnisViewModel[] _teilstreckeErgebnisViewModelCollection = new TeilstreckeErgebnisViewModel[0];

        public ErgebnisSelectionViewModel(
            IGlobalEventAggregator globalEventAggregator,
            IBerechnungsController berechnungsController,
            IPropertyGridUpdateController propertyGridUpdateController,
            IProgressIndicator progressIndicator,
            IApplicationController applicationController,
            IBauteilAnzeigeService bauteilAnzeigeService,
            ICadAccentuationService cadAccentuationService)
            : base(propertyGridUpdateController, progressIndicator, applicationController)
        {
            _globalEventAggregator = globalEventAggregator;
            _berechnungsController = berechnungsController;
            _bauteilAnzeigeService = bauteilAnzeigeService;
            _cadAccentuationService = cadAccentuationService;
        }

        /// <summary>
        /// The drawing the selection belongs to; sender of the selection events.
        /// </summary>
        public IDocument Document { get; set; }

        public IAuslegungsErgebnis AuslegungsErgebnis
        {
            get => _auslegungsErgebnis;
            set
            {
                // The ids are read before the result is replaced, because the new result brings
                // new flow-path and section objects. Matching can only happen by id.
                var selectedFließwegIds = _selectedFließwegeViewModels.Select(fw => fw.FließwegId).ToArray();
                var selectedTeilstreckenIds = _selectedTeilstrecken.Select(ts => ts.TeilstreckenId).ToArray();
                _auslegungsErgebnis = value;
                // Every result gets fresh view models, so selected objects from the old result no
                // longer appear in this list.
                _fließwegeViewModels = value == null ? new IFließwegErgebnisViewModel[0] : CreateFließwegeViewModels(value).ToArray();
                OnPropertyChanged();
                OnPropertyChanged(nameof(FließwegeViewModels));
                OnPropertyChanged(nameof(Teilstrecken));
                UpdateIstErgebnisUpToDate();

                // The selection is kept by id across a new result.
                SelectedFließwegeViewModels = _fließwegeViewModels.Where(fw => selectedFließwegIds.Contains(fw.FließwegId)).ToArray();
                // Sections are matched by id among all sections of the new result. Ids the new
                // result lacks drop out of the selection.
                SelectedTeilstrecken = Teilstrecken.Where(ts => selectedTeilstreckenIds.Contains(ts.TeilstreckenId)).ToArray();
            }
        }

        /// <summary>
        /// The flow-path view models of a result: one per flow path of the result.
        /// </summary>
        protected virtual IEnumerable<IFließwegErgebnisViewModel> CreateFließwegeViewModels(IAuslegungsErgebnis auslegungsErgebnis)
        {
            // A result without sequences gives no flow paths.
            return (auslegungsErgebnis.TeilstreckenFolgen ?? Enumerable.Empty<Core.Hydraulic.Fließwege.ITeilstreckenFolge>())
                .Select(fw => new FließwegErgebnisViewModel(fw));
        }

        public bool IstErgebnisUpToDate
        {
            get => _istErgebnisUpToDate;
            set
            {
                if (_istErgebnisUpToDate == value)
                {
                    return;
                }
                _istErgebnisUpToDate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sets IstErgebnisUpToDate from the calculation status (the trades decide what counts as current).
        /// </summary>
        protected virtual void UpdateIstErgebnisUpToDate()
        {
            // Needs both a result and the controller status Berechnet. For example, after a
            // network change the result is still shown but this becomes false.
            IstErgebnisUpToDate = AuslegungsErgebnis != null && _berechnungsController.AuslegungsStatus == AuslegungsStatus.Berechnet;
        }

        public IEnumerable<IFließwegErgebnisViewModel> FließwegeViewModels => _fließwegeViewModels;

        /// <summary>
        /// Empty when there is no result.
        /// </summary>
        public IEnumerable<Teilstrecke> Teilstrecken => AuslegungsErgebnis?.Teilstrecken ?? Enumerable.Empty<Teilstrecke>();

        public Brush FließwegColor { get; protected set; }

        public IEnumerable<IFließwegErgebnisViewModel> SelectedFließwegeViewModels
        {
            get => _selectedFließwegeViewModels;
            set
            {
                // Null entries are removed. SequenceEqual compares in order, so the same flow
                // paths in another order count as a change.
                var fließwege = (value ?? Enumerable.Empty<IFließwegErgebnisViewModel>()).Where(fw => fw != null).ToArray();
                if (_selectedFließwegeViewModels.SequenceEqual(fließwege))
                {
                    return;
                }
                using (CreateBlockToDisableAccentuationOfSelectionInCadDocument())
                {
                    _selectedFließwegeViewModels = fließwege;
                    // Runs before the rows are built, so an override can prepare the selected flow
                    // path first.
                    SelectedFließwegSetTeilstreckenErgebnisViewModels();
                    // Rows come from the first selected flow path only; they are empty when no
                    // flow path is selected.
                    TeilstreckeErgebnisViewModelCollection = SelectedFließwegViewModel?.Teilstrecken.Select(ts => new TeilstreckeErgebnisViewModel(ts)).ToArray()
                                                             ?? new TeilstreckeErgebnisViewModel[0];
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(SelectedFließwegViewModel));
                    _globalEventAggregator.Publish(new SelectedErgebnisFließwegeChangedEvent { Sender = Document, SelectedFließwege = _selectedFließwegeViewModels });

                    // Sections that are not on the new flow path are no longer selected.
                    if (SelectedFließwegViewModel != null)
                    {
                        // Selected sections are trimmed only while a flow path remains selected.
                        // Clearing the flow paths leaves the sections selected.
                        SelectedTeilstrecken = _selectedTeilstrecken.Where(ts => SelectedFließwegViewModel.Teilstrecken.Contains(ts)).ToArray();
                    }
                    RequestAccentuationOfSelectionInCadDocument();
                }
            }
        }

        /// <summary>
        /// The first selected flow path is the one used for the rows, the trimming and the
        /// navigation.
        /// </summary>
        public IFließwegErgebnisViewModel SelectedFließwegViewModel => _selectedFließwegeViewModels.FirstOrDefault();

        /// <summary>
        /// Lets the selected flow path build its section view models (trade-specific).
        /// </summary>
        protected virtual void SelectedFließwegSetTeilstreckenErgebnisViewModels()
        {
        }

        /// <summary>
        /// The sections of the selected flow path as result rows.
        /// </summary>
        public IEnumerable<TeilstreckeErgebnisViewModel> TeilstreckeErgebnisViewModelCollection
        {
            get => _teilstreckeErgebnisViewModelCollection;
            private set
            {
                _teilstreckeErgebnisViewModelCollection = value.ToArray();
                OnPropertyChanged();
            }
        }

        public IEnumerable<Teilstrecke> SelectedTeilstrecken
        {
            get => _selectedTeilstrecken;
            set
            {
                var teilstrecken = (value ?? Enumerable.Empty<Teilstrecke>()).Where(ts => ts != null).ToArray();
                // Same normalisation and order-sensitive check as for the flow paths.
                if (_selectedTeilstrecken.SequenceEqual(teilstrecken))
                {
                    return;
                }
                _selectedTeilstrecken = teilstrecken;
                OnPropertyChanged();
                OnPropertyChanged(nameof(SelectedTeilstrecke));
                OnPropertyChanged(nameof(SelectedTeilstreckeViewModel));
                OnPropertyChanged(nameof(SelectedTeilstreckenViewModels));
                // The event carries the row view models, not the bare sections.
                _globalEventAggregator.Publish(new SelectedErgebnisTeilstreckenChangedEvent { Sender = Document, SelectedTeilstrecken = SelectedTeilstreckenViewModels });
                RequestAccentuationOfSelectionInCadDocument();
            }
        }

        public Teilstrecke SelectedTeilstrecke
        {
            get => _selectedTeilstrecken.FirstOrDefault();
            // Null clears the selection; any other section becomes the only selected one.
            set => SelectedTeilstrecken = value == null ? new Teilstrecke[0] : new[] { value };
        }

        public IEnumerable<TeilstreckeErgebnisViewModel> SelectedTeilstreckenViewModels
        {
            // Reuses the row of the selected flow path when one exists for the section. Otherwise
            // a new view model is made, so sections off the path still get one.
            get => _selectedTeilstrecken.Select(ts => _teilstreckeErgebnisViewModelCollection.FirstOrDefault(vm => vm.Teilstrecke == ts) ?? new TeilstreckeErgebnisViewModel(ts)).ToArray();
            set => SelectedTeilstrecken = (value ?? Enumerable.Empty<TeilstreckeErgebnisViewModel>()).Select(vm => vm.Teilstrecke);
        }

        public TeilstreckeErgebnisViewModel SelectedTeilstreckeViewModel
        {
            get => SelectedTeilstreckenViewModels.FirstOrDefault();
            set => SelectedTeilstrecke = value?.Teilstrecke;
        }

        public IEnumerable<IRohrnetzBauteil> SelectedBauteile
        {
            get => _selectedBauteile;
            set
            {
                var bauteile = (value ?? Enumerable.Empty<IRohrnetzBauteil>()).Where(b => b != null).ToArray();
                if (_selectedBauteile.SequenceEqual(bauteile))
                {
                    return;
                }
                _selectedBauteile = bauteile;
                OnPropertyChanged();
                OnPropertyChanged(nameof(SelectedBauteilViewModels));
                _globalEventAggregator.Publish(new SelectedErgebnisBauteileChangedEvent { Sender = Document, SelectedBauteile = _selectedBauteile });
                RequestAccentuationOfSelectionInCadDocument();
            }
        }

        public IEnumerable<TeilstreckenBauteilViewModel> SelectedBauteilViewModels
        {
            // New view models are created on every read.
            get => _selectedBauteile.Select(b => new TeilstreckenBauteilViewModel(b)).ToArray();
            set => SelectedBauteile = (value ?? Enumerable.Empty<TeilstreckenBauteilViewModel>()).Select(vm => vm.RohrnetzBauteil);
        }

        public void Zoom(IEnumerable<Teilstrecke> selectedTeilstrecken)
        {
            var teilstrecken = (selectedTeilstrecken ?? Enumerable.Empty<Teilstrecke>()).ToArray();
            // An empty or null set of sections does nothing.
            if (teilstrecken.Any())
            {
                _bauteilAnzeigeService.Show(teilstrecken, false, true);
            }
        }

        /// <summary>
        /// Selects the section of the component (of the given part, if any) and, when the selected flow path does not
        /// run through it, the first flow path that does. False when the result does not hold the component.
        /// </summary>
        public bool SelectFließwegUndTeilstreckeVonBauteil(string objectId, Einbauteil einbauteil, bool zoom)
        {
            // Looks the component up by ObjectId in the current result. Without a result or a
            // match, returns false and leaves the selection unchanged.
            var bauteil = AuslegungsErgebnis?.Bauteile.FirstOrDefault(b => b.ObjectId == objectId);
            if (bauteil == null)
            {
                return false;
            }
            // With a part given, the section on the selected flow path that holds it comes first,
            // then any section of the result. Without a part, the overridable preference rule is
            // used.
            var teilstrecke = einbauteil != null
                ? SelectedFließwegViewModel?.Teilstrecken.FirstOrDefault(ts => ts.Einbauteile.Contains(einbauteil))
                  ?? Teilstrecken.FirstOrDefault(ts => ts.Einbauteile.Contains(einbauteil))
                : TryGetBevorzugteTeilstreckeVonBauteil(bauteil);
            if (teilstrecke == null)
            {
                return false;
            }
            using (CreateBlockToDisableAccentuationOfSelectionInCadDocument())
            {
                // The flow path is switched only when the selected one does not run through the
                // section. If no flow path does, the current one stays.
                if (SelectedFließwegViewModel == null || !SelectedFließwegViewModel.Teilstrecken.Contains(teilstrecke))
                {
                    var fließweg = FließwegeViewModels.FirstOrDefault(fw => fw.Teilstrecken.Contains(teilstrecke));
                    if (fließweg != null)
                    {
                        SelectedFließwegeViewModels = new[] { fließweg };
                    }
                }
                SelectedTeilstrecken = new[] { teilstrecke };
                SelectedBauteile = new[] { bauteil };
            }
            // Zooms after the block has ended, on the selection just set.
            if (zoom)
            {
                Zoom(SelectedTeilstrecken);
            }
            return true;
        }

        /// <summary>
        /// The section to select for a component: one on the selected flow path, else any of the result.
        /// </summary>
        protected virtual Teilstrecke TryGetBevorzugteTeilstreckeVonBauteil(IRohrnetzBauteil bauteil)
        {
            return SelectedFließwegViewModel?.Teilstrecken.FirstOrDefault(ts => ts.Bauteile.Contains(bauteil))
                   ?? AuslegungsErgebnis?.Teilstrecken.FirstOrDefault(ts => ts.Bauteile.Contains(bauteil));
        }

        public IEnumerable<Einbauteil> GetSelectedEinbauteileUndTeilstrecke(out Teilstrecke selectedTeilstrecke)
        {
            selectedTeilstrecke = SelectedTeilstrecke;
            if (selectedTeilstrecke == null)
            {
                return Enumerable.Empty<Einbauteil>();
            }
            // Keeps the parts of the selected section whose main component is selected. Each part
            // is cast to IRohrnetzBauteil to reach its HauptBauteil.
            return selectedTeilstrecke.Einbauteile.Where(e => _selectedBauteile.Contains(((IRohrnetzBauteil)e).HauptBauteil)).ToArray();
        }

        /// <summary>
        /// The flow path after the selected one (the first when none is selected; the last stays).
        /// </summary>
        public IFließwegErgebnisViewModel ErmittleNächstenFließweg()
        {
            // IndexOf gives -1 when nothing is selected. With three flow paths and index 2
            // selected, Min(3, 2) keeps the last one; an empty list gives null.
            var index = System.Array.IndexOf(_fließwegeViewModels, SelectedFließwegViewModel);
            if (index < 0)
            {
                return _fließwegeViewModels.FirstOrDefault();
            }
            return _fließwegeViewModels[System.Math.Min(index + 1, _fließwegeViewModels.Length - 1)];
        }

        /// <summary>
        /// The flow path before the selected one (the first when none is selected; the first stays).
        /// </summary>
        public IFließwegErgebnisViewModel ErmittleVorherigenFließweg()
        {
            var index = System.Array.IndexOf(_fließwegeViewModels, SelectedFließwegViewModel);
            if (index < 0)
            {
                return _fließwegeViewModels.FirstOrDefault();
            }
            // With index 0 selected, Max(-1, 0) keeps the first one.
            return _fließwegeViewModels[System.Math.Max(index - 1, 0)];
        }

        public void OnCadSelectionChanged(SelectionChangedEvent selectionChangedEvent)
        {
            // Only the first selected CAD object counts, and an empty CAD selection changes
            // nothing. No part is passed and no zoom is done, so the preferred section of the
            // component is chosen.
            var handle = selectionChangedEvent.SelectedObjectIds.FirstOrDefault();
            if (handle != null)
            {
                SelectFließwegUndTeilstreckeVonBauteil(handle, null, false);
            }
        }

        public void OnActivateViewModel()
        {
            _isViewModelActivated = true;
            RequestAccentuationOfSelectionInCadDocument();
        }

        public void OnDeactivateViewModel()
        {
            _isViewModelActivated = false;
            // Removes every highlight of the simple-selection style, not only those set here.
            _cadAccentuationService.RemoveAccentuations(CadObjectAccentuationStyle.Einfache_Selektion);
        }

        public override void OnActivateGewerkViewModel()
        {
            // The controller status may have changed while this trade was inactive, so the
            // up-to-date flag is recomputed.
            UpdateIstErgebnisUpToDate();
        }

        public override void OnDeactivateGewerkViewModel()
        {
            OnDeactivateViewModel();
        }

        public void ClearSelection()
        {
            using (CreateBlockToDisableAccentuationOfSelectionInCadDocument())
            {
                // Flow paths are cleared first, then sections, then components, all inside one
                // block.
                SelectedFließwegeViewModels = Enumerable.Empty<IFließwegErgebnisViewModel>();
                SelectedTeilstrecken = Enumerable.Empty<Teilstrecke>();
                SelectedBauteile = Enumerable.Empty<IRohrnetzBauteil>();
            }
        }

        public void Clear()
        {
            // The selection is cleared before the result. This leaves the result setter no ids to
            // carry over to an empty result.
            ClearSelection();
            AuslegungsErgebnis = null;
        }

        /// <summary>
        /// Colours the sections of the selected flow path and the selected components (only while active).
        /// </summary>
        protected override void AccentuateSelectionInCadDocument()
        {
            if (!_isViewModelActivated)
            {
                return;
            }
            // Selected components are coloured in the component colour. The other components of
            // the selected flow path's sections are coloured once each in the section colour,
            // leaving out generated components, empty handles and handles that are already
            // selected components. Example: path handles h1, h2, h3 with h2 selected give h1 and
            // h3 in the section colour and h2 in the component colour.
            var bauteilHandles = _selectedBauteile.Select(b => b.HauptBauteil.ObjectId).Where(h => !string.IsNullOrEmpty(h)).ToArray();
            var handleColorPairs = (SelectedFließwegViewModel?.Teilstrecken ?? Enumerable.Empty<Teilstrecke>())
                .SelectMany(ts => ts.Bauteile.Where(b => !b.IstGeneriertesBauteil))
                .Select(b => b.ObjectId)
                .Where(h => !string.IsNullOrEmpty(h))
                .Except(bauteilHandles)
                .Distinct()
                .Select(h => new KeyValuePair<string, MediaColor>(h, SelectionColors.TeilstreckenColor))
                .Concat(bauteilHandles.Select(h => new KeyValuePair<string, MediaColor>(h, SelectionColors.BauteilColor)))
                .ToArray();
            // Old highlights of this style are removed first, so components no longer selected
            // lose their colour.
            _cadAccentuationService.RemoveAccentuations(CadObjectAccentuationStyle.Einfache_Selektion);
            _cadAccentuationService.Accentuate(handleColorPairs, SelectionThickness.Default, CadObjectAccentuationStyle.Einfache_Selektion);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
