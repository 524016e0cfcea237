/*
 * Provides the base for read-only CAD perspectives that show the drinking-water design in
 * simulation views. It mirrors the simulation view model's selections as colored accentuations in
 * the drawing and sends single CAD picks back to that view model as flow path ids. On activation
 * it loads the design result through SimulationController into TrinkwasserAuslegungsErgebnis and
 * highlights every selection. On deactivation it drops its event handlers, clears accentuations
 * and saves changed parameters, and the handlers are subscribed again on the next activation. Most
 * lookups walk Druckstufen, then circulation or flushing systems, then their circuits or paths,
 * sections and components. Derived classes supply the flow path highlighting and the system
 * highlight color.
 */
using Talrovel.Common.Exceptions;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.ProjectData;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.WPF;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Fließwege;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.Simulation.UI;
using Talrovel.Core.Simulation.UI.ViewModels;
using Talrovel.Studio.CadApi;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Perspectives;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using TrinkwasserAuslegungsErgebnis = Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung.TrinkwasserAuslegungsErgebnis;

namespace Talrovel.Studio.Hydraulic.Simulation.ViewModels.Perspectives
{
    /// <summary>
    /// The TrySelect methods below are the selection entry points of ICanSelectHydraulicObject, and
    /// each one replaces every current accentuation.
    /// </summary>
    public abstract class SimulierenPerspective : CadReadOnlyPerspective, ICanSelectHydraulicObject
    {
        /// <summary>
        /// Only the layer settings file is kept here; the drawing settings file name goes straight
        /// to the base constructor.
        /// </summary>
        private const string LayerSettingsToActivate = "LayerSettings_SimulierenPerspektive.xml";
        private readonly IActiveDocumentEventAggregator _activeDocumentEventAggregator;
        private readonly IMessageBox _messageBox;
        private readonly IGewerkController _gewerkController;
        private readonly IPerspectiveController _perspectiveController;
        protected readonly ICadAccentuationService CadAccentuationService;
        protected readonly SimulationController SimulationController;
        protected readonly SimulationViewModel SimulationViewModel;
        /// <summary>
        /// Holds the components last accentuated in the system color, so the next
        /// HighLightSimulationsAnlage removes only those that have left the set. It starts empty
        /// and is set at the end of the constructor.
        /// </summary>
        private IEnumerable<IRohrnetzBauteil> _highlightedSimulationsAnlagenBauteile;
        /// <summary>
        /// Each remembered single-selection component lets the next highlight of the same kind
        /// remove the old accentuation before adding the new one.
        /// </summary>
        private IRohrnetzBauteil _singleSelectedBoiler;
        private IRohrnetzBauteil _singleSelectedFlushingValve;
        private IRohrnetzBauteil _singleSelectedPump;
        private IRohrnetzBauteil _singleSelectedSplitter;
        private IRohrnetzBauteil _singleSelectedValve;
        /// <summary>
        /// Starts true because the constructor subscribes directly. OnDeactivate sets it to false,
        /// and the re-subscribe activation behavior sets it back to true, so the handlers are never
        /// attached twice.
        /// </summary>
        private bool _handlersSubscribed = true;
        protected static readonly SelectionThickness SelectionThickness = SelectionThickness.Twice;
        /// <summary>
        /// Null until an activation loads it. The property-change handler and the flow path lookups
        /// check for null, but TryGetBauteilFromHandle and
        /// GetSimulationsTeilstreckenBauteileFromTeilstreckenNummer dereference it directly.
        /// </summary>
        protected ITrinkwasserAuslegungsErgebnis TrinkwasserAuslegungsErgebnis;
        protected abstract Color SimulationsAnlagenHighlightColor { get; }
        public IApplicationController ApplicationController { get; }


        protected SimulierenPerspective(IApplicationFolders applicationFolders, IGewerkController gewerkController,
           IPerspectiveController perspectiveController,
           SimulationViewModel simulationViewModel,
           SimulationController simulationController,
           ICadAccentuationService cadAccentuationService,
           IActiveDocumentEventAggregator activeDocumentEventAggregator, ICadDocument cadDocument, IApplicationController applicationController,
           IMessageBox messageBox
           )
            : base(applicationFolders, cadDocument, "DrawingSettings_SimulierenPerspective.xml")
        {
            ApplicationController = applicationController;
            _gewerkController = gewerkController;
            _perspectiveController = perspectiveController;
            SimulationViewModel = simulationViewModel;
            SimulationController = simulationController;
            CadAccentuationService = cadAccentuationService;
            _activeDocumentEventAggregator = activeDocumentEventAggregator;
            _messageBox = messageBox;
            // This first activation behavior clears any CAD selection left over from the previous
            // perspective.
            AddActivationBehavior(

                new ActivationBehavior(_ =>
                {
                    cadDocument.ClearSelectedHandles();
                }));
            AddActivationBehavior(new LayerSettingsActivationBehavior(LayerSettingsToActivate, applicationFolders, cadDocument));
            // The subscription is limited to this document's engine document, so selections in
            // other documents do not reach CadSelectionChanged.
            _activeDocumentEventAggregator.Subscribe<SelectionChangedEvent>(CadSelectionChanged, cadDocument.EngineDocument);
            SimulationViewModel.PropertyChanged += _simulationViewModel_PropertyChanged;
            TrinkwasserAuslegungsErgebnis = null;
            // Handlers removed on deactivation are subscribed again on the next activation, also
            // when a derived perspective overrides OnActivate.
            AddActivationBehavior(new ActivationBehavior(_ =>
            {
                if (!_handlersSubscribed)
                {
                    _activeDocumentEventAggregator.Subscribe<SelectionChangedEvent>(CadSelectionChanged, cadDocument.EngineDocument);
                    SimulationViewModel.PropertyChanged += _simulationViewModel_PropertyChanged;
                    _handlersSubscribed = true;
                }
            }));
            // OnActivate and OnDeactivate are registered last, after the selection reset, layer
            // settings and re-subscribe behaviors.
            AddActivationBehavior(new ActivationBehavior(OnActivate, OnDeactivate));
            _highlightedSimulationsAnlagenBauteile = Enumerable.Empty<IRohrnetzBauteil>();
        }

        /// <summary>
        /// Clears every accentuation, including the system-colored set and the single selections,
        /// then marks the given handles in the component color. It always returns true.
        /// _highlightedSimulationsAnlagenBauteile is not reset here.
        /// </summary>
        public bool TrySelectHandles(IEnumerable<string> handlesToSelect)
        {
            CadAccentuationService.ClearAccentuations();
            CadAccentuationService.Accentuate(handlesToSelect, SelectionColors.BauteilColor, SelectionThickness, requestRedraw: true);

            return true;
        }

        public bool TrySelectEinbauteile(IEnumerable<IRohrnetzBauteil> einbauteileToSelect)
        {
            // Each component is replaced by its main component's id. For example, two parts of one
            // main component give a single handle after Distinct.
            var handlesToSelect = einbauteileToSelect.Select(b => b.HauptBauteil.ObjectId).Distinct();
            return TrySelectHandles(handlesToSelect);
        }

        public bool TrySelectTeilstrecken(IEnumerable<Teilstrecke> teilstreckenToSelect)
        {
            // Handles of components shared by several sections appear once. For example, sections
            // {A,B} and {B,C} give A, B, C.
            var handlesToSelect = teilstreckenToSelect.SelectMany(ts => ts.Bauteile.Select(b => b.ObjectId)).Distinct();

            CadAccentuationService.ClearAccentuations();
            CadAccentuationService.Accentuate(handlesToSelect, SelectionColors.TeilstreckenColor, SelectionThickness, requestRedraw: true);

            return true;
        }

        public bool TrySelectFließwege(IEnumerable<IFließweg> fließwegeToSelect)
        {
            // The first Distinct removes sections shared by several flow paths. The second removes
            // components shared by several sections.
            var handlesToSelect = fließwegeToSelect.SelectMany(fw => fw.Teilstrecken).Distinct().SelectMany(ts => ts.Bauteile.Select(b => b.ObjectId)).Distinct();

            CadAccentuationService.ClearAccentuations();
            CadAccentuationService.Accentuate(handlesToSelect, SelectionColors.FließwegColor, SelectionThickness, requestRedraw: true);

            return true;
        }

        /// <summary>
        /// Refreshes every highlight kind and ends with one redraw request. The splitter is not
        /// part of this sequence; it is only highlighted when SelectedSplitter changes.
        /// </summary>
        public void HighlightAll()
        {
            HighLightBoiler();
            HighLightValve();
            HighLightPump();
            HighLightFlushingValve();
            HighLightSimulationsFließweg();
            HighLightSimulationsAnlage();
            CadAccentuationService.RequestRedraw();
        }

        /// <summary>
        /// The base deactivation runs first, then the controller persists any parameters changed
        /// while this perspective was shown.
        /// </summary>
        public override void OnDeactivation(Perspective neuePerspektive)
        {
            base.OnDeactivation(neuePerspektive);

            SaveChangedParameters();
        }

        private void SaveChangedParameters()
        {
            SimulationController.SaveChangedParameters();
        }

        /// <summary>
        /// Reacts only while the drinking-water trade and this perspective are both active. Any
        /// non-empty selection passes its first id to the view model, but a flow path is resolved
        /// only when exactly one object is selected.
        /// </summary>
        private void CadSelectionChanged(SelectionChangedEvent selectionChangedEvent)
        {
            // Handle selection change only for this gewerk
            if (_gewerkController.AktivesGewerk != TrinkwasserGewerk.Gewerk)
            {
                return;
            }

            if (_perspectiveController.ActivePerspective != this)
            {
                return;
            }

            // An empty selection changes nothing, so the view model keeps its previous CAD handle.
            if (!selectionChangedEvent.SelectedObjectIds.Any()) return;

            SimulationViewModel.SetCadSelectedHandle(selectionChangedEvent.SelectedObjectIds.First());

            // For example, selecting three objects sets the first object's handle but looks up no
            // flow path.
            if (selectionChangedEvent.SelectedObjectIds.Count() != 1) return;

            // A unique circulation circuit takes precedence, and flushing paths are searched only
            // when that lookup returns empty.
            var flowpathId = TryGetUniqueZirkulationsFlowPathIdFromBauteilHandle(selectionChangedEvent.SelectedObjectIds.First());
            if (string.IsNullOrEmpty(flowpathId))
            {
                flowpathId = TryGetUniqueSpülFlowPathIdFromBauteilHandle(selectionChangedEvent.SelectedObjectIds.First());
            }

            if (!string.IsNullOrEmpty(flowpathId))
            {
                SimulationViewModel.SetCadSelectedFlowPathId(flowpathId);
            }
        }

        private void HighLightSimulationsAnlage()
        {
            // SectionIdsRootObject holds section numbers as strings. int.Parse turns them into the
            // numbers the section lookup compares, and a non-numeric entry throws FormatException.
            if (SimulationViewModel.SectionIdsRootObject == null) return;

            var bauteileToHighLight = SimulationViewModel.SectionIdsRootObject.SelectMany(tsnr => GetSimulationsTeilstreckenBauteileFromTeilstreckenNummer(int.Parse(tsnr))).ToList();

            // Removes only the components that dropped out. For example, if {A,B} was highlighted
            // and {B,C} is wanted, only A loses its accentuation, and B and C are accentuated.
            // Except compares the component objects themselves.
            var bauteileToRemoveAccentuation = _highlightedSimulationsAnlagenBauteile.Except(bauteileToHighLight);
            CadAccentuationService.RemoveAccentuations(bauteileToRemoveAccentuation.Select(b => b.ObjectId), requestRedraw: false);
            CadAccentuationService.Accentuate(bauteileToHighLight.Select(b => b.ObjectId), SimulationsAnlagenHighlightColor, requestRedraw: false);
            CadAccentuationService.RequestRedraw();

            // This set is stored for the next call's difference.
            _highlightedSimulationsAnlagenBauteile = bauteileToHighLight;
        }

        /// <summary>
        /// When no component matches the selected boiler's handle, the method returns early and the
        /// previous boiler keeps its accentuation. A null view model or a null selection gives a
        /// null handle, which normally matches nothing.
        /// </summary>
        private void HighLightBoiler()
        {
            var boiler = TryGetBauteilFromHandle(SimulationViewModel?.SelectedBoiler?.Handle);
            if (boiler == null)
            {
                return;
            }

            if (_singleSelectedBoiler != null)
                CadAccentuationService.RemoveAccentuation(_singleSelectedBoiler.ObjectId);

            _singleSelectedBoiler = boiler;
            CadAccentuationService.Accentuate(_singleSelectedBoiler.ObjectId, SelectionColors.BauteilColor, SelectionThickness);
        }

        private void HighLightValve()
        {
            var valve = TryGetBauteilFromHandle(SimulationViewModel?.SelectedValve?.Handle);
            if (valve == null)
            {
                return;
            }

            if (_singleSelectedValve != null)
                CadAccentuationService.RemoveAccentuation(_singleSelectedValve.ObjectId);

            _singleSelectedValve = valve;
            CadAccentuationService.Accentuate(_singleSelectedValve.ObjectId, SelectionColors.BauteilColor, SelectionThickness);
        }

        /// <summary>
        /// Unlike boiler and valve, a pump selection that no longer resolves removes the old pump
        /// accentuation and clears the remembered pump.
        /// </summary>
        private void HighLightPump()
        {
            var pump = TryGetBauteilFromHandle(SimulationViewModel?.SelectedPump?.Handle);
            if (pump == null)
            {
                if (_singleSelectedPump != null)
                    CadAccentuationService.RemoveAccentuation(_singleSelectedPump.ObjectId);
            }

            _singleSelectedPump = pump;
            if (pump != null)
            {
                CadAccentuationService.Accentuate(_singleSelectedPump.ObjectId, SelectionColors.BauteilColor, SelectionThickness);
            }
        }

        /// <summary>
        /// Flushing valves and splitters are accentuated without the thickness argument that
        /// boiler, valve and pump pass.
        /// </summary>
        protected void HighLightFlushingValve()
        {
            var flushingValve = TryGetBauteilFromHandle(SimulationViewModel?.SelectedFlushingValve?.Handle);
            if (flushingValve == null)
            {
                return;
            }

            if (_singleSelectedFlushingValve != null)
                CadAccentuationService.RemoveAccentuation(_singleSelectedFlushingValve.ObjectId);

            _singleSelectedFlushingValve = flushingValve;
            CadAccentuationService.Accentuate(_singleSelectedFlushingValve.ObjectId, SelectionColors.BauteilColor);
        }

        protected void HighLightSplitter()
        {
            var splitter = TryGetBauteilFromHandle(SimulationViewModel?.SelectedSplitter?.Handle);
            if (splitter == null)
            {
                return;
            }

            if (_singleSelectedSplitter != null)
                CadAccentuationService.RemoveAccentuation(_singleSelectedSplitter.ObjectId);

            _singleSelectedSplitter = splitter;
            CadAccentuationService.Accentuate(_singleSelectedSplitter.ObjectId, SelectionColors.BauteilColor);
        }

        /// <summary>
        /// Events are ignored until a design result is loaded. Each handled property refreshes one
        /// highlight kind and requests a redraw. An empty property name means that all properties
        /// changed, so everything is refreshed. SelectObject and any unlisted name do nothing.
        /// </summary>
        private void _simulationViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (SimulationViewModel == null) return;
            if (TrinkwasserAuslegungsErgebnis == null) return;

            switch (e.PropertyName)
            {
                case nameof(SimulationViewModel.SelectedFlowpath):
                    HighLightSimulationsFließweg();
                    CadAccentuationService.RequestRedraw();
                    break;
                case nameof(SimulationViewModel.SelectedBoiler):
                    HighLightBoiler();
                    CadAccentuationService.RequestRedraw();
                    break;
                case nameof(SimulationViewModel.SelectedValve):
                    HighLightValve();
                    CadAccentuationService.RequestRedraw();
                    break;
                case nameof(SimulationViewModel.SelectedPump):
                    HighLightPump();
                    CadAccentuationService.RequestRedraw();
                    break;
                case nameof(SimulationViewModel.SelectedFlushingValve):
                    HighLightFlushingValve();
                    CadAccentuationService.RequestRedraw();
                    break;
                case nameof(SimulationViewModel.SelectedSplitter):
                    HighLightSplitter();
                    CadAccentuationService.RequestRedraw();
                    break;
                case nameof(SimulationViewModel.SelectObject):
                    break;
                case "":
                    HighlightAll();
                    CadAccentuationService.RequestRedraw();
                    break;
            }
        }

        /// <summary>
        /// async void, so callers cannot await it. Because the using block wraps the await,
        /// background tasks stay disabled until loading and highlighting finish or fail. A flushing
        /// system as the root object switches to the flushing perspective and skips loading here.
        /// Only InvalidUserOperationException is shown in a message box; other exception types are
        /// not caught here.
        /// </summary>
        protected virtual async void OnActivate(Perspective altePerspektive)
        {
            using (ApplicationController.CreateBackgroundTasksDisabledBlock())
            {
                try
                {
                    if (SimulationViewModel.SelectedSimulationRootObject?.GetType() == typeof(Talrovel.Core.Simulation.Flushing.FlushingSystem))
                    {
                        _perspectiveController.ActivatePerspective("SimulierenSpülenPerspective", false);
                        return;
                    }
                    // The selection is cleared before the result is loaded, so no stale pick
                    // points into the new result.
                    CadDocument.ClearSelectedHandles();
                    await SafeUpdateVonTrinkwasserAuslegungsErgebnis();

                    // Load receives the freshly stored result. HighlightAll then resolves the view
                    // model's selections against that same result.
                    SimulationController.Load(TrinkwasserAuslegungsErgebnis);
                    HighlightAll();
                }
                catch (InvalidUserOperationException e)
                {
                    _messageBox.Show(e.Message, e.Title, StudioMessageBoxButton.OK, StudioMessageBoxImage.Error,
                            StudioMessageBoxResult.OK);
                }
            }
        }

        /// <summary>
        /// Stores and returns the controller's design result. On any failure it stores an empty
        /// result with no Druckstufen and no sections before rethrowing, so later lookups find
        /// nothing instead of stale data.
        /// </summary>
        protected async Task<ITrinkwasserAuslegungsErgebnis> SafeUpdateVonTrinkwasserAuslegungsErgebnis()
        {
            try
            {
                TrinkwasserAuslegungsErgebnis = await SimulationController.GetAuslegungsErgebnisAsync();
            }
            catch
            {
                TrinkwasserAuslegungsErgebnis = new TrinkwasserAuslegungsErgebnis(Enumerable.Empty<IDruckstufe>(), Enumerable.Empty<Teilstrecke>());
                throw;
            }

            return TrinkwasserAuslegungsErgebnis;
        }

        /// <summary>
        /// The handlers are removed inside a background-tasks-disabled block, and the flag is
        /// cleared so the next activation subscribes them again. All accentuations are cleared with
        /// a redraw.
        /// </summary>
        private void OnDeactivate(Perspective neuePerspektive)
        {
            using (ApplicationController.CreateBackgroundTasksDisabledBlock())
            {
                // Handlers subscribed in the constructor are removed here, so selection and
                // property events are ignored after leaving until the next activation.
                SimulationViewModel.PropertyChanged -= _simulationViewModel_PropertyChanged;
                _activeDocumentEventAggregator.Unsubscribe<SelectionChangedEvent>(CadSelectionChanged);
                _handlersSubscribed = false;
                CadAccentuationService.ClearAccentuations(requestRedraw: true);
            }
        }

        /// <summary>
        /// Derived perspectives decide which flow path components to accentuate. HighlightAll and
        /// SelectedFlowpath changes call this.
        /// </summary>
        protected abstract void HighLightSimulationsFließweg();

        /// <summary>
        /// Returns the first component whose ObjectId equals the handle, or null when none matches.
        /// </summary>
        protected IRohrnetzBauteil TryGetBauteilFromHandle(string bauteilHandle)
        {
            return TrinkwasserAuslegungsErgebnis.Bauteile.FirstOrDefault(b => b.ObjectId == bauteilHandle);
        }

        /// <summary>
        /// For each circulation circuit, the method adds the non-generated components of the first
        /// section with this number in the return flow path and in the ring supply. Matches from
        /// several circuits are all added, without de-duplication.
        /// </summary>
        protected virtual IEnumerable<IRohrnetzBauteil> GetSimulationsTeilstreckenBauteileFromTeilstreckenNummer(int teilstreckenNummer)
        {
            var bauteile = new List<IRohrnetzBauteil>();
            foreach (var druckstufe in TrinkwasserAuslegungsErgebnis.Druckstufen)
            {
                foreach (var zirkulationsAnlage in druckstufe.ZirkulationsAnlagen)
                {
                    foreach (var zirkulationsKreis in zirkulationsAnlage.ZirkulationsKreise)
                    {
                        // Generated components are skipped on both sides, so only drawn components
                        // are accentuated.
                        var teilstreckeInRücklauf = zirkulationsKreis.RücklaufFließweg.Teilstrecken.FirstOrDefault(ts => ts.Merkmale.TeilstreckenNummer == teilstreckenNummer);
                        if (teilstreckeInRücklauf != null)
                        {
                            bauteile.AddRange(teilstreckeInRücklauf.Bauteile.Where(b => !b.IstGeneriertesBauteil));
                        }

                        var teilstreckeInVorlauf = zirkulationsKreis.RingVorlauf.FirstOrDefault(ts => ts.Merkmale.TeilstreckenNummer == teilstreckenNummer);
                        if (teilstreckeInVorlauf != null)
                        {
                            bauteile.AddRange(teilstreckeInVorlauf.Bauteile.Where(b => !b.IstGeneriertesBauteil));
                        }
                    }
                }
            }

            return bauteile;
        }

        /// <summary>
        /// Returns the running number of the return flow path of the one circuit that contains the
        /// component. The match uses the components in the circulation operating case's flow
        /// direction. It returns empty when the result is missing, no circuit matches, or a second
        /// circuit also matches. For example, a component in circuits K1 and K2 gives empty.
        /// </summary>
        protected string TryGetUniqueZirkulationsFlowPathIdFromBauteilHandle(string bauteilHandle)
        {
            if (TrinkwasserAuslegungsErgebnis == null)
            {
                return string.Empty;
            }

            ITrinkwasserZirkulationsKreis? targetKreis = null;
            foreach (var druckstufe in TrinkwasserAuslegungsErgebnis.Druckstufen)
            {
                foreach (var zirkulationsAnlage in druckstufe.ZirkulationsAnlagen)
                {
                    foreach (var zirkulationsKreis in zirkulationsAnlage.ZirkulationsKreise)
                    {
                        foreach (var teilstrecke in zirkulationsKreis.Teilstrecken)
                        {
                            if (teilstrecke.GetBauteile(
                                    teilstrecke.GetTeilstreckenDatenDesBetriebsFalls(BetriebsFall.Zirkulation)
                                        .Fließrichtung)
                                .FirstOrDefault(b => b.ObjectId == bauteilHandle) != null)
                            {
                                if (targetKreis != null && targetKreis != zirkulationsKreis)
                                {
                                    return string.Empty;
                                }

                                targetKreis = zirkulationsKreis;
                                // break leaves only the section loop, so the search continues in
                                // the other circuits to detect a second match.
                                break;
                            }
                        }
                    }
                }
            }

            // The running number is converted to a string because the view model takes flow path
            // ids as strings.
            return targetKreis?.RücklaufFließweg.LaufendeNummer.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Flushing paths of flushing systems are checked first. If none matches uniquely, consumer
        /// flow paths that end at a flushing-relevant consumer are checked.
        /// </summary>
        protected string TryGetUniqueSpülFlowPathIdFromBauteilHandle(string bauteilHandle)
        {
            if (TrinkwasserAuslegungsErgebnis == null)
            {
                return string.Empty;
            }
            var spülfließwegFlowpathId = TryGetUniqueSpülfließwegMitAbTechnikFließwegFlowPathIdFromBauteilHandle(bauteilHandle);

            if (!string.IsNullOrEmpty(spülfließwegFlowpathId))
            {
                return spülfließwegFlowpathId;
            }

            return TryGetUniqueFließwegMitSpülrelevantemVerbraucherFlowPathIdFromBauteilHandle(bauteilHandle);
        }

        /// <summary>
        /// Uses the same uniqueness rule as the circulation lookup, applied to the flushing paths
        /// of each flushing system. It compares all components of each section, with no flow
        /// direction.
        /// </summary>
        private string TryGetUniqueSpülfließwegMitAbTechnikFließwegFlowPathIdFromBauteilHandle(string bauteilHandle)
        {
            ISpülAnlagenFließweg? targetSpülfließweg = null;
            foreach (var druckstufe in TrinkwasserAuslegungsErgebnis.Druckstufen)
            {
                foreach (var spülAnlage in druckstufe.SpülAnlagen)
                {
                    foreach (var spülfließweg in spülAnlage.SpülFließwege)
                    {
                        foreach (var teilstrecke in spülfließweg.Teilstrecken)
                        {
                            if (teilstrecke.Bauteile
                                    .FirstOrDefault(b => b.ObjectId == bauteilHandle) != null)
                            {
                                // A component found in two different flushing paths has no unique
                                // path, so the method returns empty.
                                if (targetSpülfließweg != null && targetSpülfließweg != spülfließweg)
                                {
                                    return string.Empty;
                                }

                                targetSpülfließweg = spülfließweg;
                                break;
                            }
                        }
                    }
                }
            }

            return targetSpülfließweg?.LaufendeNummer.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Only flow paths whose last section holds a single flushing-relevant consumer are
        /// searched. A path whose last section has no consumer is skipped, and more than one
        /// consumer there makes SingleOrDefault throw.
        /// </summary>
        private string TryGetUniqueFließwegMitSpülrelevantemVerbraucherFlowPathIdFromBauteilHandle(string bauteilHandle)
        {
            ITrinkwasserFließweg? targetFließweg = null;
            foreach (var druckstufe in TrinkwasserAuslegungsErgebnis.Druckstufen)
            {
                foreach (var fließweg in druckstufe.Fließwege.Where(fw => fw.Teilstrecken.Last().Bauteile.OfType<IVerbraucher>().SingleOrDefault()?.Merkmale.IstSpülrelevant ?? false))
                {
                    foreach (var teilstrecke in fließweg.Teilstrecken)
                    {
                        if (teilstrecke.Bauteile
                                .FirstOrDefault(b => b.ObjectId == bauteilHandle) != null)
                        {
                            // As in the other lookups, a match in a second flow path means the id
                            // is ambiguous and empty is returned.
                            if (targetFließweg != null && targetFließweg != fließweg)
                            {
                                return string.Empty;
                            }

                            targetFließweg = fließweg;
                            break;
                        }
                    }
                }
            }

            return targetFließweg?.LaufendeNummer.ToString() ?? string.Empty;
        }
    }
}
