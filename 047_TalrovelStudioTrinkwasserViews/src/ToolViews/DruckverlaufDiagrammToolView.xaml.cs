/*
 * Shows a pressure-profile diagram for the first flow path in the current result selection, as a
 * tool view in the centre of the current perspective. Selection events from the global event
 * aggregator call UpdateView, and so does a change of visibility, which reads the selection again
 * from the shared TrinkwasserSelectionSingleton. UpdateView picks the diagram view model by the
 * runtime type of the first path and gives it the maximum rest pressure from a new options
 * controller. The bound DruckverlaufDiagrammViewModel property notifies bindings only when a
 * different instance is assigned.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.Diagramme;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.FließwegTabelle;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.ViewModels.Events;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Trinkwasser.ViewModels.Selection;
using Talrovel.Studio.UI.WPF.Views;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;


namespace Talrovel.Studio.Trinkwasser.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    public partial class DruckverlaufDiagrammToolView
    {
        /// <summary>
        /// The injecting constructor runs this one first through this(), so both start with the
        /// XAML content built and the header set to 'Druckverlauf'.
        /// </summary>
        public DruckverlaufDiagrammToolView()
            : base(ViewDockingLocation.CurrentPerspectiveCenter)
        {
            InitializeComponent();
            Header = "Druckverlauf";
        }

        /// <summary>
        /// The singleton and the factory are kept for UpdateView, which runs on every selection
        /// event and on every change of visibility.
        /// </summary>
        public DruckverlaufDiagrammToolView(
            IGlobalEventAggregator globalEventAggregator,
            TrinkwasserSelectionSingleton aktivesDokumentViewModel,
            IFactory<ITrinkwasserAuslegungsOptionenController> auslegungsOptionenControllerFactory)
            : this()
        {
            globalEventAggregator.Subscribe<SelectedErgebnisFließwegeChangedEvent>(OnFließwegSelectionInViewModelChangedEvent);
            _aktivesDokumentViewModel = aktivesDokumentViewModel;
            _auslegungsOptionenControllerFactory = auslegungsOptionenControllerFactory;
        }

        private void OnFließwegSelectionInViewModelChangedEvent(SelectedErgebnisFließwegeChangedEvent obj)
        {
            UpdateView(obj.SelectedFließwege);
        }


        /// <summary>
        /// UpdateView ignores events that arrive while the view is hidden, so becoming visible
        /// pulls the current selection from the singleton to catch up. The null-conditional passes
        /// null when no result selection exists, and UpdateView treats that as nothing to do.
        /// </summary>
        protected override void OnIsViewVisibleChanged()
        {
            base.OnIsViewVisibleChanged();

            UpdateView(_aktivesDokumentViewModel.ErgebnisSelectionViewModel?.SelectedFließwegeViewModels);
        }

        private void UpdateView(IEnumerable<IFließwegErgebnisViewModel> selectedFließwege)
        {
            // A hidden view, a null selection or a missing result selection leaves the current
            // diagram and header as they are.
            if (!IsViewVisible || selectedFließwege == null || _aktivesDokumentViewModel.ErgebnisSelectionViewModel == null)
                return;

            // An array is reused as it is; any other sequence is materialized once, so Any and
            // FirstOrDefault don't enumerate it twice.
            IFließwegErgebnisViewModel[] selectedFließwegeArray = selectedFließwege as IFließwegErgebnisViewModel[] ?? selectedFließwege.ToArray();
            
            // An outdated result or an empty selection clears the diagram and marks it
            // unavailable. For example, zero selected paths gives a null view model and the header
            // 'Druckverlauf nicht verfügbar'.
            if (!_aktivesDokumentViewModel.ErgebnisSelectionViewModel.IstErgebnisUpToDate || !selectedFließwegeArray.Any())
            {
                DruckverlaufDiagrammViewModel = null;
                Header = "Druckverlauf nicht verfügbar";
                return;
            }

            this.Header = "Druckverlauf";
            // Only the first selected path is charted; each as-cast yields null unless the path is
            // of that type.
            IFließwegErgebnisViewModel fließwegViewModel = selectedFließwegeArray.FirstOrDefault();
            EntnahmeFließwegErgebnisViewModel entnahmeFließwegViewModel = fließwegViewModel as EntnahmeFließwegErgebnisViewModel;
            ZirkulationsKreisErgebnisViewModel zirkulationsKreisErgebnisViewModel = fließwegViewModel as ZirkulationsKreisErgebnisViewModel;

            if (entnahmeFließwegViewModel != null)
            {
                // A new options controller is created on each rebuild, and only its
                // MaximalerRuheDruck is passed on.
                var ventilauslegungsOptionenController = _auslegungsOptionenControllerFactory.Create();

                DruckverlaufDiagrammViewModel = new EntnahmeFließwegDruckverlaufDiagrammViewModel(entnahmeFließwegViewModel,
                    ventilauslegungsOptionenController.TrinkwasserOptionen.MindestdruckOptionen.MaximalerRuheDruck);
            }
            else if (zirkulationsKreisErgebnisViewModel != null)
            {
                var ventilauslegungsOptionenController = _auslegungsOptionenControllerFactory.Create();

                DruckverlaufDiagrammViewModel = new ZirkulationsKreisDruckverlaufDiagrammViewModel(zirkulationsKreisErgebnisViewModel,
                    ventilauslegungsOptionenController.TrinkwasserOptionen.MindestdruckOptionen.MaximalerRuheDruck);
            }
            else
            {
                // Any other path type clears the diagram, while the header stays 'Druckverlauf'.
                DruckverlaufDiagrammViewModel = null;
            }
        }

        public DruckverlaufDiagrammViewModel DruckverlaufDiagrammViewModel
        {
            get => _druckverlaufDiagrammViewModel;
            set
            {
                // Assigning the instance already held raises no PropertyChanged; a different
                // instance or null always does.
                if (_druckverlaufDiagrammViewModel != value)
                {
                    _druckverlaufDiagrammViewModel = value;
                    OnPropertyChanged(nameof(DruckverlaufDiagrammViewModel));
                }
            }
        }

        private DruckverlaufDiagrammViewModel _druckverlaufDiagrammViewModel;
        private readonly TrinkwasserSelectionSingleton _aktivesDokumentViewModel;
        private readonly IFactory<ITrinkwasserAuslegungsOptionenController> _auslegungsOptionenControllerFactory;
    }
}
