/*
 * For the first selected result flow path, shows either a tap profile after stagnation (for a
 * draw-off path) or a temperature profile (for a circulation loop). It switches two Visibility
 * properties so that only the matching panel is visible. Selection events from the global event
 * aggregator feed UpdateView, and so do visibility changes, but only while the result is up to
 * date. Each call builds a new view model and asks the factories again for options and services.
 * All bound properties notify bindings only when their value changes.
 */
using System;
using System.Linq;
using System.Windows;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Fluid.Contracts;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung.Thermisch;
using Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Contracts;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.Diagramme;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.FließwegTabelle;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Events;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Trinkwasser.ViewModels.Selection;
using Talrovel.Studio.UI.WPF.Views;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;


namespace Talrovel.Studio.Trinkwasser.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    public partial class ZapfprofilNachStagnationToolView
    {

        /// <summary>
        /// Both panels start Hidden, which keeps their layout space, until an update switches them
        /// to Visible or Collapsed.
        /// </summary>
        public ZapfprofilNachStagnationToolView()
            : base(ViewDockingLocation.CurrentPerspectiveCenter)
        {
            InitializeComponent();

            ZirkulationsKreisVisibility = Visibility.Hidden;
            ZapfprofilVisibility = Visibility.Hidden;
        }
        /// <summary>
        /// Two factories are kept only as delegates bound to their Create method. The temperature
        /// profile control gets the aggregator here, together with a delegate for creating the
        /// component selection service.
        /// </summary>
        public ZapfprofilNachStagnationToolView(IGlobalEventAggregator globalEventAggregator,
            IGewerkSpezifischeFactory<IInlinerTemperaturverlaufBerechnungRegel>
            inlinerTemperaturverlaufBerechnungRegelFactory,
            IGewerkSpezifischeFactory<ITrinkwasserAuslegungsOptionenController>
            auslegungsOptionenFactory,
            IGewerkSpezifischeFactory<TrinkwasserDimensionierungsOptionen> dimensionierungsOptionenFactory,
            TrinkwasserSelectionSingleton aktivesDokumentViewModel,
            IGewerkSpezifischeFactory<Core.Hydraulic.Trinkwasser.Services.Auslegung.Thermisch.AusstoßzeitErmittlungsService> ausstoßzeitErmittlungsServiceFactory,
            IGewerkSpezifischeFactory<StagnationBeiTerminierungsbauteilenValidierungsOptionen> stagnationBeiTerminierungsbauteilenValidierungsOptionenFactory,
            IGewerkSpezifischeFactory<IComponentSelectionService> componentSelectionServiceFactory) : this()
        {
            _inlinerTemperaturverlaufBerechnungRegelFactory = inlinerTemperaturverlaufBerechnungRegelFactory;
            _auslegungsOptionenFactory = auslegungsOptionenFactory;
            _dimensionierungsOptionenFactory = dimensionierungsOptionenFactory;
            _aktivesDokumentViewModel = aktivesDokumentViewModel;
            _ausstoßzeitErmittlungsServiceFactory = ausstoßzeitErmittlungsServiceFactory.Create;
            _stagnationBeiTerminierungsbauteilenValidierungsOptionenFactory = stagnationBeiTerminierungsbauteilenValidierungsOptionenFactory.Create;

            globalEventAggregator.Subscribe<SelectedErgebnisFließwegeChangedEvent>(OnFließwegChanged);
            TemperaturverlaufControl.DeprecatedInit(globalEventAggregator, componentSelectionServiceFactory.Create);
        }


        private void OnFließwegChanged(SelectedErgebnisFließwegeChangedEvent obj)
        {
            UpdateView(obj.SelectedFließwege);
        }

        /// <summary>
        /// When the result is missing or outdated, UpdateView(null) returns at once, so the panels
        /// shown before stay as they were and are not cleared.
        /// </summary>
        protected override void OnIsViewVisibleChanged()
        {
            base.OnIsViewVisibleChanged();

            if (_aktivesDokumentViewModel.ErgebnisSelectionViewModel?.IstErgebnisUpToDate ?? false)
            {
                UpdateView(_aktivesDokumentViewModel.ErgebnisSelectionViewModel?.SelectedFließwegeViewModels);
            }
            else
            {
                UpdateView(null);
            }
        }

        private void UpdateView(System.Collections.Generic.IEnumerable<IFließwegErgebnisViewModel> selectedFließwege)
        {
            // Selection events that arrive while the view is hidden are dropped; the next change
            // of visibility reads the selection again.
            if (!IsViewVisible || selectedFließwege == null)
                return;

            // CanShowView is a further gate, checked before any view model or visibility is
            // touched.
            if (!CanShowView)
                return;

            // The selection is materialized only if it isn't already an array, and then its first
            // element is taken. An empty selection and a null first element both end up as null
            // here.
            IFließwegErgebnisViewModel fließwegViewModel = (selectedFließwege as IFließwegErgebnisViewModel[] ?? selectedFließwege.ToArray()).FirstOrDefault();

            // With no path, both view models are dropped and both panels collapse.
            if (fließwegViewModel == null)
            {
                ZapfprofilNachStagnationViewModel = null;
                ZirkulationsKreisTemperaturVerlaufViewModel = null;
                ZapfprofilVisibility = Visibility.Collapsed;
                ZirkulationsKreisVisibility = Visibility.Collapsed;
                return;
            }

            // Draw-off path: the validation options and the ejection-time service come fresh from
            // their delegates for each new view model. A first path that matches neither branch
            // leaves both view models and both visibilities unchanged.
            if (fließwegViewModel is EntnahmeFließwegViewModel entnahmefließwegErgebnisViewModel)
            {
                IEntnahmeFließweg entnahmeFließweg = entnahmefließwegErgebnisViewModel.Fließweg;
                ZapfprofilNachStagnationViewModel = new ZapfprofilNachStagnationViewModel(entnahmeFließweg,
                    _stagnationBeiTerminierungsbauteilenValidierungsOptionenFactory(), 
                    _ausstoßzeitErmittlungsServiceFactory());
                ZirkulationsKreisTemperaturVerlaufViewModel = null;
                ZapfprofilVisibility = Visibility.Visible;
                ZirkulationsKreisVisibility = Visibility.Collapsed;
            }
            else if (fließwegViewModel is ZirkulationsKreisErgebnisViewModel zirkulationsKreisViewModel)
            {
                // Circulation loop: the PWH options apply to the PWH operating case, and the PWC
                // options to every other case, cooling included.
                var dimensionierungsOptionenController = _dimensionierungsOptionenFactory.Create();
                var zirkulationsDimensionierungsOptionen = zirkulationsKreisViewModel.ZirkulationsAnlage.ZirkulationsBetriebsFall == BetriebsFall.Pwh
                    ? dimensionierungsOptionenController.PwhZirkulationsDimensionierungsOptionen
                    : dimensionierungsOptionenController.PwcZirkulationsDimensionierungsOptionen;

                // The heat generator's own spread wins; only when it is null does the maximum
                // permitted spread from the options apply.
                var temperaturSpreizung = 
                    zirkulationsKreisViewModel.ZirkulationsAnlage.WärmeErzeuger.Merkmale.TemperaturSpreizung ??
                    zirkulationsDimensionierungsOptionen.MaximalZulässigeSpreizung;

                // For cooling the spread is negated before it is passed on; for example, 5 K
                // becomes -5 K.
                if (zirkulationsKreisViewModel.ZirkulationsAnlage.ZirkulationsBetriebsFall == BetriebsFall.Kühlung)
                {
                    temperaturSpreizung = TemperaturDifferenz.FromKelvin(
                        temperaturSpreizung.InKelvin * -1);
                }
                
                // Select casts the Vorlauf and Rücklauf sections to TrinkwasserTeilstrecke lazily,
                // so a section of another type throws InvalidCastException only when the sequence
                // is enumerated. The flow temperature falls back to the default from the options
                // when the heat generator has none.
                ZirkulationsKreisTemperaturVerlaufViewModel = new ZirkulationsKreisTemperaturVerlaufViewModel(
                    zirkulationsKreisViewModel.ZirkulationsKreis.Vorlauf.Select(vl => (TrinkwasserTeilstrecke)vl),
                    zirkulationsKreisViewModel.ZirkulationsKreis.Rücklauf.Select(rl => (TrinkwasserTeilstrecke)rl),
                    zirkulationsKreisViewModel.ZirkulationsAnlage.WärmeErzeuger.Merkmale.VorlaufTemperatur ?? zirkulationsDimensionierungsOptionen.DefaultVorlaufTemperatur,
                    temperaturSpreizung,
                    _inlinerTemperaturverlaufBerechnungRegelFactory.Create(),
                    zirkulationsKreisViewModel.Ringleitungen,
                    _auslegungsOptionenFactory.Create(),
                    zirkulationsKreisViewModel.ZirkulationsAnlage.ZirkulationsBetriebsFall);
                // As in the draw-off branch, the other view model is dropped and its panel
                // collapsed, so only one panel shows.
                ZapfprofilNachStagnationViewModel = null;
                ZapfprofilVisibility = Visibility.Collapsed;
                ZirkulationsKreisVisibility = Visibility.Visible;
            }
        }

        public ZapfprofilNachStagnationViewModel ZapfprofilNachStagnationViewModel
        {
            get => _zapfprofilNachStagnationViewModel;
            set
            {
                // Assigning the value already held returns without notifying bindings; the three
                // other properties below follow the same rule.
                if (value == _zapfprofilNachStagnationViewModel)
                    return;

                _zapfprofilNachStagnationViewModel = value;
                OnPropertyChanged(nameof(ZapfprofilNachStagnationViewModel));
            }
        }

        public ZirkulationsKreisTemperaturVerlaufViewModel ZirkulationsKreisTemperaturVerlaufViewModel
        {
            get => _zirkulationsKreisTemperaturVerlaufViewModel;
            set
            {
                if (value == _zirkulationsKreisTemperaturVerlaufViewModel)
                    return;

                _zirkulationsKreisTemperaturVerlaufViewModel = value;
                OnPropertyChanged(nameof(ZirkulationsKreisTemperaturVerlaufViewModel));
            }
        }

        public Visibility ZapfprofilVisibility
        {
            get => _zapfprofilVisibility;
            set
            {
                if (value == _zapfprofilVisibility)
                    return;

                _zapfprofilVisibility = value;
                OnPropertyChanged(nameof(ZapfprofilVisibility));
            }
        }

        public Visibility ZirkulationsKreisVisibility
        {
            get => _zirkulationsKreisVisibility;
            set
            {
                if (value == _zirkulationsKreisVisibility)
                    return;

                _zirkulationsKreisVisibility = value;
                OnPropertyChanged(nameof(ZirkulationsKreisVisibility));
            }
        }

        private readonly IGewerkSpezifischeFactory<IInlinerTemperaturverlaufBerechnungRegel> _inlinerTemperaturverlaufBerechnungRegelFactory;
        private readonly IGewerkSpezifischeFactory<ITrinkwasserAuslegungsOptionenController> _auslegungsOptionenFactory;
        private readonly IGewerkSpezifischeFactory<TrinkwasserDimensionierungsOptionen>
            _dimensionierungsOptionenFactory;
        private readonly TrinkwasserSelectionSingleton _aktivesDokumentViewModel;
        /// <summary>
        /// These are held as delegates, so UpdateView calls them directly and gets a new result
        /// from Create on each call.
        /// </summary>
        private readonly Func<AusstoßzeitErmittlungsService> _ausstoßzeitErmittlungsServiceFactory;
        private readonly Func<StagnationBeiTerminierungsbauteilenValidierungsOptionen> _stagnationBeiTerminierungsbauteilenValidierungsOptionenFactory;
        /// <summary>
        /// Both fields are Visibility.Visible, the enum's zero value, until the constructor sets
        /// them to Hidden.
        /// </summary>
        private Visibility _zapfprofilVisibility;
        private Visibility _zirkulationsKreisVisibility;
        private ZapfprofilNachStagnationViewModel _zapfprofilNachStagnationViewModel;
        private ZirkulationsKreisTemperaturVerlaufViewModel _zirkulationsKreisTemperaturVerlaufViewModel;
    }
}
