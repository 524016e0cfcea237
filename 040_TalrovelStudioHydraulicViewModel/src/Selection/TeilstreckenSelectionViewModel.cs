/*
 * Holds the selection state of a hydraulic pipe network view model and keeps it consistent with
 * the CAD document. That state is the list of all Teilstrecken, the selected Bauteile and
 * Teilstrecken, a filtered subset of Bauteile and a filter type name. Selections arrive from CAD
 * handles through OnCadSelectionChanged, from the bindable setters, or from a new Teilstrecken
 * list. Each path first resolves the incoming objects against the instances currently held in
 * Teilstrecken, then ends in UpdateSelectedBauteileUndTeilstrecken, which caps the counts, writes
 * every selection field, raises PropertyChanged and requests accentuation.
 * AccentuateSelectionInCadDocument then colours the CAD handles, and the erfassung status is
 * mirrored from the IBerechnungsController through a weak PropertyChanged subscription.
 */
#region Using-Direktiven

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Talrovel.Beschriftung.Shared.Services;
using Talrovel.Common.Services.CompositeCommand.WpfImpl;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.WPF;
using Talrovel.Common.WPF.Forms;
using Talrovel.Common.WPF.Services;
using Talrovel.Common.WPF.Settings;
using Talrovel.Core.BauteilLibrary.Definition;
using Talrovel.Core.CadApi.DataExtraction;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Teilstrecken.Merkmale;
using Talrovel.Core.Hydraulic.UI.Common.CaptionProvider;
using Talrovel.Core.Pipework.Besonderheiten;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Einbauteile;
using Talrovel.Core.PipeNetwork.Model.EntityAcessRequest;
using Talrovel.Core.PipeNetwork.Model.Event;
using Talrovel.Core.PipeNetwork.Model.Event.EventArgs;
using Talrovel.Studio.CadApi.EntityExtraction;
using Talrovel.Core.PipeNetwork.Model.PropertyDictionary;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.PipeNetwork;
using Talrovel.Studio.Hydraulic.ViewModels.PropertyGrid.Tabs;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using Talrovel.Studio.Hydraulic.ViewModels.TeilstreckenErfassungWorkflow.Common;
using Talrovel.Studio.UI.WPF;
using Talrovel.Studio.UI.WPF.Forms;
using Talrovel.Studio.UI.WPF.Property;
using Microsoft.Practices.Unity;
using Telerik.Windows.Data;
using MediaColor = System.Windows.Media.Color;

#endregion

namespace Talrovel.Studio.Hydraulic.ViewModels.Selection
{
    /// <summary>
    /// Abstract base that raises its own PropertyChanged through OnPropertyChanged, next to
    /// whatever the SelectionViewModel base provides.
    /// </summary>
    public abstract class TeilstreckenSelectionViewModel : SelectionViewModel, INotifyPropertyChanged
    {
        private readonly IBerechnungsController _berechnungsController;
        private readonly IPerspectiveController _perspectiveController;
        private readonly IUiServices _uiServices;
        private readonly ICadAccentuationService _cadAccentuationService;
        private readonly IGewerk _gewerk;
        /// <summary>
        /// Static, so one greying flag is shared by every instance and outlives each of them;
        /// toggling it in one view model changes what AccentuateSelectionInCadDocument of all
        /// instances draws.
        /// </summary>
        private static bool _istAusgrauenUneditierterTeilstreckenAktiv;


        private TeilstreckenErfassungsStatus _teilstreckenErfassungsStatus;
        private bool _istBauteilFilterAktiv;
        private string _selectedBauteilFilterTypName;

        /// <summary>
        /// Set before capping, so it counts every selected non-PipeSegment Bauteil, even when
        /// SelectedBauteile holds fewer.
        /// </summary>
        public int TotalNumberOfSelectedBauteileOhnePipeSegmente { get; set; }

        /// <summary>
        /// Set before capping; with 12000 selected Teilstrecken this stays 12000 while
        /// SelectedTeilstrecken holds only the first 10000.
        /// </summary>
        public int TotalNumberOfSelectedTeilstrecken { get; set; }
        /// <summary>
        /// Upper bound for the Teilstrecken and the Bauteile that are written to the selection
        /// fields in UpdateSelectedBauteileUndTeilstrecken.
        /// </summary>
        public const int MaxNumberOfPropertyGridItems = 10000;


        protected TeilstreckenSelectionViewModel(
            IBerechnungsController berechnungsController,
            IPerspectiveController perspectiveController,
            IPropertyGridUpdateController propertyGridUpdateController,
            IProgressIndicator progressIndicator,
            IUiServices uiServices,
            IApplicationController applicationController,
            ICadAccentuationService cadAccentuationService,
            IGewerk gewerk)
            : base(propertyGridUpdateController, progressIndicator, applicationController)
        {
            _berechnungsController = berechnungsController;
            _perspectiveController = perspectiveController;
            _uiServices = uiServices;
            _cadAccentuationService = cadAccentuationService;
            _gewerk = gewerk;

            // Copies the current status up front, so SindTeilstreckenVollständigErfasst is correct
            // before the controller raises its first change.
            TeilstreckenErfassungsStatus = berechnungsController.TeilstreckenErfassungsStatus;

            // An empty property name subscribes to every property change of the controller, and
            // the WPF weak event manager does not keep this view model alive; the cast throws if
            // the controller does not implement INotifyPropertyChanged.
            PropertyChangedEventManager.AddHandler((INotifyPropertyChanged)berechnungsController, OnChangeOfTeilstreckenErfasst, string.Empty);
        }

        public IEnumerable<Teilstrecke> Teilstrecken
        {
            get => _teilstrecken;
            set
            {
                // Materialised once, so the possibly deferred call below works on a fixed snapshot
                // even if the source sequence changes later.
                var teilstrecken = value.ToArray();

                // Sorting and remapping of the existing selection happen in SetTeilstrecken; the
                // two flags passed along come from the size of the current selection (at least 1,
                // at least 30).
                InvokeWithCachedPropertyGridUpdateAsync(() => SetTeilstrecken(teilstrecken), SelectedTeilstrecken.Count() >= 1,
                    SelectedTeilstrecken.Count() >= 30);
            }
        }

        public IRohrnetzBauteil[] Bauteile
        {
            // Recomputed on every read as the distinct union of the Bauteile of all Teilstrecken;
            // GetValidBauteileFromHandles uses it as the default valid set, so each lookup costs a
            // pass over the whole network.
            get { return Teilstrecken.SelectMany(ts => ts.Bauteile).Distinct().ToArray(); }
        }
        /// <summary>
        /// Handles that belong to no current Teilstrecke are dropped before the selection is
        /// applied.
        /// </summary>
        public void SetSelectedBauteile(IEnumerable<string> objectIds, string selectedBauteilFilterTypName)
        {
            var validBauteileToSelect = GetValidBauteileFromHandles(objectIds);
            SetSelectedBauteile(validBauteileToSelect, selectedBauteilFilterTypName);
        }

        public IEnumerable<IRohrnetzBauteil> SelectedBauteile
        {
            get => _selectedBauteile;
            set => SetSelectedBauteile(value, null);
        }

        private void SetSelectedBauteile(IEnumerable<IRohrnetzBauteil> bauteileToSelect, string selectedBauteilFilterTypName)
        {
            // Resolving by ObjectId swaps the incoming objects for the current instances with the
            // same ObjectId, and drops any that no current Teilstrecke contains.
            var validBauteileToSelect = GetValidBauteileFromHandles(bauteileToSelect.Select(b => b.ObjectId)).ToArray();

            // The comparison is order-sensitive, so the same Bauteile in a different order, or a
            // different filter name, still trigger a full update.
            if (_selectedBauteile.SequenceEqual(validBauteileToSelect) &&
                selectedBauteilFilterTypName == SelectedBauteilFilterTypName)
            {
                return;
            }

            // Selects every Teilstrecke that contains at least one of the resolved Bauteile.
            var teilstreckenToSelect = Teilstrecken
                .Where(ts => ts.Bauteile.Intersect(validBauteileToSelect).Any()).ToArray();

            SetSelectedBauteileUndTeilstrecken(validBauteileToSelect, teilstreckenToSelect, selectedBauteilFilterTypName);
        }

        /// <summary>
        /// Always an array and starts empty, so the SequenceEqual checks never see null.
        /// </summary>
        private IRohrnetzBauteil[] _selectedBauteile = new IRohrnetzBauteil[0];

        public IEnumerable<IRohrnetzBauteil> FilteredBauteile
        {
            get => _filteredBauteile;
            set
            {
                // Unlike SelectedBauteile, the new value is stored as given, without resolving it
                // against Teilstrecken.
                var newFilteredBauteile = value.ToArray();

                if (_filteredBauteile.SequenceEqual(newFilteredBauteile))
                {
                    return;
                }

                _filteredBauteile = newFilteredBauteile.ToArray();
                OnPropertyChanged(nameof(FilteredBauteile));
                // FilteredBauteile decides which handles receive the Bauteil colour in
                // AccentuateSelectionInCadDocument, so a change here needs a new accentuation.
                RequestAccentuationOfSelectionInCadDocument();
                IstSelektionGeändertWorden = true;
            }
        }

        /// <summary>
        /// Only records the flag and marks the selection as changed; no filtering is done in this
        /// class.
        /// </summary>
        public bool IstBauteilFilterAktiv
        {
            get => _istBauteilFilterAktiv;
            set
            {
                if (_istBauteilFilterAktiv == value)
                {
                    return;
                }

                _istBauteilFilterAktiv = value;
                OnPropertyChanged(nameof(IstBauteilFilterAktiv));
                IstSelektionGeändertWorden = true;
            }
        }

        /// <summary>
        /// Unlike the other setters, this one does not set IstSelektionGeändertWorden.
        /// </summary>
        public string SelectedBauteilFilterTypName
        {
            get => _selectedBauteilFilterTypName;
            set
            {
                if (_selectedBauteilFilterTypName == value)
                {
                    return;
                }

                _selectedBauteilFilterTypName = value;
                OnPropertyChanged();
            }
        }

        private IRohrnetzBauteil[] _filteredBauteile = new IRohrnetzBauteil[0];

        public IEnumerable<Teilstrecke> SelectedTeilstrecken
        {
            get => _selectedTeilstrecken;
            set
            {

                // Maps the value onto current instances by TeilstreckenId and drops unknown ones;
                // the array gives the comparison and the possibly deferred call the same snapshot.
                var teilstreckenToSelect = MappeTeilstrecken(value).ToArray();
                if (_selectedTeilstrecken.SequenceEqual(teilstreckenToSelect))
                {
                    return;
                }

                // SetSelectedTeilstrecken derives the selected Bauteile from these Teilstrecken;
                // the change flag below is set at once, whether or not the delegate has already
                // run.
                InvokeWithCachedPropertyGridUpdateAsync(() => SetSelectedTeilstrecken(teilstreckenToSelect), teilstreckenToSelect.Length >= 1,
                    teilstreckenToSelect.Length >= 30);
                IstSelektionGeändertWorden = true;
            }
        }

        /// <summary>
        /// Makes the first call through SetSelectedBauteileUndTeilstrecken always request
        /// asynchronous execution.
        /// </summary>
        bool _isFirstCall = true;

        private void SetSelectedBauteileUndTeilstrecken(IRohrnetzBauteil[] bauteileToSelect, Teilstrecke[] teilstreckenToSelect, string selectedBauteilFilterTypName)
        {
            bool isAsync = false;

            // After the first call only the non-PipeSegment count decides: 40 Bauteile with 15
            // PipeSegments leaves 25, which runs synchronously, while 31 or more such Bauteile run
            // asynchronously.
            if (_isFirstCall)
            {
                _isFirstCall = false;
                isAsync = true;
            }
            else if (bauteileToSelect.Length - bauteileToSelect.OfType<PipeSegment>().Count() >= 30)
            {
                isAsync = true;
            }

            InvokeWithCachedPropertyGridUpdateAsync(
                () => UpdateSelectedBauteileUndTeilstrecken(bauteileToSelect, teilstreckenToSelect,
                    selectedBauteilFilterTypName), bauteileToSelect.Length >= 1, isAsync);
        }

        /// <summary>
        /// Every selection path sets this to true and nothing in this class resets it.
        /// </summary>
        public bool IstSelektionGeändertWorden { get; set; }

        private void UpdateSelectedBauteileUndTeilstrecken(IRohrnetzBauteil[] bauteileToSelect,
            Teilstrecke[] teilstreckenToSelect, string selectedBauteilFilterTypName)
        {
            // All field writes, notifications and the accentuation request happen inside this
            // block.
            using (CreateBlockToDisableAccentuationOfSelectionInCadDocument())
            {
                TotalNumberOfSelectedBauteileOhnePipeSegmente =
                    bauteileToSelect.Count(b => ! (b is PipeSegment));

                TotalNumberOfSelectedTeilstrecken =
                    teilstreckenToSelect.Length;

                // Example: 12000 selected Teilstrecken are cut to the first 10000 in their given
                // order.
                var teilstreckenToUpdate = teilstreckenToSelect;
                if (teilstreckenToSelect.Length > MaxNumberOfPropertyGridItems)
                {
                    teilstreckenToUpdate = teilstreckenToSelect.Take(MaxNumberOfPropertyGridItems).ToArray();
                }

                var bauteileToUpdate = bauteileToSelect;

                // Once Teilstrecken were cut, only Bauteile that belong to a kept Teilstrecke
                // remain, in the order of bauteileToSelect.
                if (teilstreckenToUpdate.Length < TotalNumberOfSelectedTeilstrecken)
                {
                    bauteileToUpdate = GetValidBauteile(bauteileToSelect, teilstreckenToUpdate.SelectMany(ts => ts.Bauteile).Distinct()).ToArray();
                }

                // If more than 10000 Bauteile remain, PipeSegments are removed first and the rest
                // is cut to 10000.
                if (bauteileToUpdate.Length > MaxNumberOfPropertyGridItems)
                {
                    bauteileToUpdate = bauteileToUpdate.Where(b => ! (b is PipeSegment)).Take(MaxNumberOfPropertyGridItems).ToArray();
                }

                // All four fields are written before any notification, so handlers reading a
                // sibling property see a consistent state; the filter starts as the whole
                // selection.
                _selectedBauteile = bauteileToUpdate.ToArray();
                _filteredBauteile = _selectedBauteile;
                _selectedTeilstrecken = teilstreckenToUpdate;
                _selectedBauteilFilterTypName = selectedBauteilFilterTypName;

                OnPropertyChanged(nameof(SelectedBauteile));
                OnPropertyChanged(nameof(SelectedTeilstrecken));
                OnPropertyChanged(nameof(FilteredBauteile));
                OnPropertyChanged(nameof(SelectedBauteilFilterTypName));

                RequestAccentuationOfSelectionInCadDocument();
                IstSelektionGeändertWorden = true;
            }
        }

        private void SetSelectedTeilstrecken(IEnumerable<Teilstrecke> teilstreckenToSelect)
        {
            // Reuses the sequence when it already is an array instead of copying it.
            var teilstreckenToSelectArray = teilstreckenToSelect as Teilstrecke[] ?? teilstreckenToSelect.ToArray();
            // Generated Bauteile are left out, and the null filter name resets the filter type.
            IRohrnetzBauteil[] bauteileToSelect = teilstreckenToSelectArray
                .SelectMany(b => b.Bauteile.Where(bt => !bt.IstGeneriertesBauteil)).Distinct()
                .ToArray();

            UpdateSelectedBauteileUndTeilstrecken(bauteileToSelect, teilstreckenToSelectArray, null);
        }

        private IEnumerable<Teilstrecke> _teilstrecken = new Teilstrecke[0];

        private void SetTeilstrecken(IEnumerable<Teilstrecke> value)
        {
            // Stored sorted by TeilstreckenNummer; this must happen first, because Bauteile and
            // MappeTeilstrecken below read the new list.
            _teilstrecken = value.OrderBy(ts => ts.Merkmale.TeilstreckenNummer).ToArray();

            OnPropertyChanged("Teilstrecken");

            // Remaps the old selection onto the new instances; Bauteile and Teilstrecken that are
            // no longer present drop out.
            IRohrnetzBauteil[] validBauteileToSelect = GetValidBauteile(SelectedBauteile).ToArray();
            Teilstrecke[] validTeilstreckenToSelect = MappeTeilstrecken(SelectedTeilstrecken).ToArray();

            UpdateSelectedBauteileUndTeilstrecken(validBauteileToSelect, validTeilstreckenToSelect, SelectedBauteilFilterTypName);
        }

        private IEnumerable<Teilstrecke> _selectedTeilstrecken = new Teilstrecke[0];

        /// <summary>
        /// The dictionary is built when the method is called, while the Select runs lazily; a
        /// duplicate TeilstreckenId in Teilstrecken makes ToDictionary throw.
        /// </summary>
        private IEnumerable<Teilstrecke> MappeTeilstrecken(IEnumerable<Teilstrecke> teilstrecken)
        {
            var teilstreckenDictionary = Teilstrecken.ToDictionary(ts => ts.TeilstreckenId, ts => ts);

            return teilstrecken.Select(ts => teilstreckenDictionary.TryGetValue(ts.TeilstreckenId, out var teilstrecke) ? teilstrecke : null)
                .Where(ts => ts != null);
        }

        /// <summary>
        /// Ignores which property changed and re-reads the status each time; the setter suppresses
        /// unchanged values.
        /// </summary>
        void OnChangeOfTeilstreckenErfasst(object sender, PropertyChangedEventArgs e)
        {
            TeilstreckenErfassungsStatus = _berechnungsController.TeilstreckenErfassungsStatus;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// Private, yet it raises PropertyChanged for itself and for the
        /// SindTeilstreckenVollständigErfasst property derived from it.
        /// </summary>
        private TeilstreckenErfassungsStatus TeilstreckenErfassungsStatus
        {
            get => _teilstreckenErfassungsStatus;
            set
            {
                if (_teilstreckenErfassungsStatus != value)
                {
                    _teilstreckenErfassungsStatus = value;
                    OnPropertyChanged();
                    OnPropertyChanged(nameof(SindTeilstreckenVollständigErfasst));
                }
            }
        }

        public bool SindTeilstreckenVollständigErfasst
        {
            get { return TeilstreckenErfassungsStatus == TeilstreckenErfassungsStatus.Vollständig; }
        }

        /// <summary>
        /// The backing field is static, but the notification and accentuation request only happen
        /// on the instance whose setter ran.
        /// </summary>
        public bool IstAusgrauenUneditierterTeilstreckenAktiv
        {
            get => _istAusgrauenUneditierterTeilstreckenAktiv;
            set
            {
                if (_istAusgrauenUneditierterTeilstreckenAktiv != value)
                {
                    _istAusgrauenUneditierterTeilstreckenAktiv = value;

                    OnPropertyChanged();
                    RequestAccentuationOfSelectionInCadDocument();
                }
            }
        }



        /// <summary>
        /// Translates a CAD selection into selected Bauteile and Teilstrecken; handles that no
        /// Teilstrecke knows are ignored.
        /// </summary>
        public void OnCadSelectionChanged(SelectionChangedEvent selectionChangedEvent)
        {
            using (CreateBlockToDisableAccentuationOfSelectionInCadDocument())
            {
                IRohrnetzBauteil[] validSelectedBauteile = GetValidBauteileFromHandles(selectionChangedEvent.SelectedObjectIds).ToArray();

                // A Bauteil with Unterbauteilen is replaced by its Repräsentant, which is what
                // gets matched against the Einbauteile of each Teilstrecke.
                var einbauteileOfCadSelection = validSelectedBauteile.Select(b => 
                    b is IBauteilMitUnterbauteilen bauteilMitUnterbauteilen
                        ? bauteilMitUnterbauteilen.Repräsentant : b);

                var einbauteileOfCadSelectionHashSet = new HashSet<IRohrnetzBauteil>(einbauteileOfCadSelection);

                var teilstreckenToSelect = Teilstrecken.Where(ts => ts.Einbauteile.Any(b => einbauteileOfCadSelectionHashSet.Contains(b))).ToArray();

                // When exactly one Bauteil is picked and Bauteil-internal Teilstrecken contain it,
                // those replace the Teilstrecken found by the Einbauteile match.
                if (validSelectedBauteile.Length == 1)
                {
                    IRohrnetzBauteil bauteil = validSelectedBauteile.Single();
                    Teilstrecke[] temp = Teilstrecken.Where(ts => ts.IstBauteilInterneTeilstrecke && ts.Bauteile.Contains(bauteil)).ToArray();
                    if (temp.Any())
                    {
                        teilstreckenToSelect = temp;
                    }
                }

                // Wenn nur Pipesegmente im Cad selektiert werden, dann auch die Teilstrecken mitselektieren.
                IRohrnetzBauteil[] selektierteBauteile;
                // All is true on an empty array, so an empty CAD selection goes down this branch
                // and yields no Bauteile.
                if (validSelectedBauteile.All(b => b is PipeSegment))
                {
                    // Expands the picked PipeSegments to all non-generated Bauteile of their
                    // Teilstrecken; teilstreckenToSelect stays as found above.
                    selektierteBauteile = GetTeilstreckenDerBauteile(validSelectedBauteile).SelectMany(ts => ts.Bauteile.Where(b => !b.IstGeneriertesBauteil)).Distinct().ToArray();
                }
                else
                {
                    selektierteBauteile = validSelectedBauteile;
                }

                SetSelectedBauteileUndTeilstrecken(selektierteBauteile, teilstreckenToSelect, null);
            }
        }




        /// <summary>
        /// Works on a snapshot of Teilstrecken; the Where itself runs lazily when enumerated.
        /// </summary>
        private IEnumerable<Teilstrecke> GetTeilstreckenDerBauteile(IEnumerable<IRohrnetzBauteil> bauteile)
        {
            var bauteilHashSet = new HashSet<IRohrnetzBauteil>(bauteile);
            return Teilstrecken.ToArray().Where(teilstrecke => teilstrecke.Bauteile.Any(b => bauteilHashSet.Contains(b)));
        }

        private IEnumerable<IRohrnetzBauteil> GetValidBauteile(IEnumerable<IRohrnetzBauteil> bauteile, IEnumerable<IRohrnetzBauteil> gültigeBauteile = null)
        {
            var bauteilIds = bauteile.Select(b => b.ObjectId);
            return GetValidBauteileFromHandles(bauteilIds, gültigeBauteile);
        }

        /// <summary>
        /// Defaults to all Bauteile of the network. The result follows the order of bauteilIds,
        /// keeps repeated ids, and drops ids without a match. Two valid Bauteile with the same
        /// ObjectId make ToDictionary throw.
        /// </summary>
        private IEnumerable<IRohrnetzBauteil> GetValidBauteileFromHandles(IEnumerable<string> bauteilIds, IEnumerable<IRohrnetzBauteil> gültigeBauteile = null)
        {
            if (gültigeBauteile == null)
            {
                gültigeBauteile = Bauteile;
            }

            var bauteilDictionary = gültigeBauteile.ToDictionary(b => b.ObjectId, b => b);

            return bauteilIds.Select(id => bauteilDictionary.TryGetValue(id, out var teilstrecke) ? teilstrecke : null)
                .Where(b => b != null);
        }

        protected override void AccentuateSelectionInCadDocument()
        {
            using (_uiServices.CreateWaitCursor())
            {
                // Outside a Teilstrecken selection perspective it returns early and leaves
                // existing accentuations untouched.
                if (!_perspectiveController.ActivePerspective.IsTeilstreckenSelectionPerspective())
                {
                    return;
                }

                // PipeSegments never receive the Bauteil colour.
                string[] selectedBauteilHandles =
                    FilteredBauteile.Where(b => !(b is PipeSegment)).Select(b => b.ObjectId).ToArray();

                // Example: a selected Teilstrecke with handles A, B and C, with B filtered, yields
                // A and C in the Teilstrecken colour and B in the Bauteil colour.
                var handleColorPairs = SelectedTeilstrecken
                                     .SelectMany(vm => vm.Bauteile.Where(b => !b.IstGeneriertesBauteil))
                                     .Select(b => b.ObjectId)
                                     .Except(selectedBauteilHandles).Distinct()
                                     .Select(h => new KeyValuePair<string, MediaColor>(h, SelectionColors.TeilstreckenColor))
                                     .Union(
                                          selectedBauteilHandles
                                         .Select(h => new KeyValuePair<string, MediaColor>(h, SelectionColors.BauteilColor))
                                      ).ToArray();

                string[] handlesFast = new string[0];
                if (IstAusgrauenUneditierterTeilstreckenAktiv)
                {

                    // Handles of Teilstrecken without user values that have no selection colour
                    // yet; these are greyed.
                    handlesFast = Teilstrecken.Where(t => !t.HasUserValues)
                        .SelectMany(vm => vm.Bauteile.Where(b => !b.IstGeneriertesBauteil))
                                               .Select(b => b.ObjectId)
                                               .Distinct()
                                               .Except(handleColorPairs
                                                           .Select(h => h.Key)).ToArray();
                }


                // Clears the previous selection colouring first, so deselected handles lose their
                // colour.
                _cadAccentuationService.RemoveAccentuations(CadObjectAccentuationStyle.Einfache_Selektion);
                _cadAccentuationService.Accentuate(
                    handleColorPairs,
                    SelectionThickness.Default,
                    CadObjectAccentuationStyle.Einfache_Selektion);

                if (IstAusgrauenUneditierterTeilstreckenAktiv)
                {
                    _cadAccentuationService.AccentuateFast(handlesFast, Colors.LightGray,
                    SelectionThickness.Feine, CadObjectAccentuationStyle.COLOR_ONLY);
                }
                else
                {
                    // With greying off, any earlier grey colouring is removed.
                    _cadAccentuationService.RemoveAccentuations(CadObjectAccentuationStyle.COLOR_ONLY);
                }
            }
        }

        public void RemoveCadObjectAccentuations()
        {
            // Removes only the selection colouring; the grey colouring stays in place.
            _cadAccentuationService.RemoveAccentuations(CadObjectAccentuationStyle.Einfache_Selektion);
        }

        public void ClearSelection()
        {
            // Goes through the setter, so the selected Bauteile and the filter are cleared as
            // well.
            SelectedTeilstrecken = Enumerable.Empty<Teilstrecke>();
        }

        public override void OnActivateGewerkViewModel()
        {
            base.OnActivateGewerkViewModel();

            // Reassigns the same list so SetTeilstrecken runs again, remapping the selection and
            // raising the notifications.
            Teilstrecken = Teilstrecken.ToArray();
        }
    }
}
