/*
 * Holds the Nennweitenverteilung dependencies only while the view model is activated.
 * OnActivateViewModel lets the base run first and, if activation succeeded, asks the
 * Gewerk-specific factory for a new dependencies object. OnDeactivateViewModel clears it before
 * handing back to the base. The private setter raises a change only when the reference differs.
 */
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Diagramme;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;


namespace Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse
{
    public class NennweitenverteilungsToolViewViewModel : StudioToCoreUiViewModelAdapter
    {
        private readonly IGewerkSpezifischeFactory<INennweitenVerteilungDependencies> _dependenciesFactory;
        private INennweitenVerteilungDependencies _nennweitenVerteilungDependencies;


        public NennweitenverteilungsToolViewViewModel(
            IAktivesSelectionViewModel aktivesSelectionViewModel, 
            IGlobalEventAggregator globalEventAggregator, IGewerkSpezifischeFactory<INennweitenVerteilungDependencies> dependenciesFactory) : base(
            aktivesSelectionViewModel,
            globalEventAggregator)
        {
            _dependenciesFactory = dependenciesFactory;
        }

        public  INennweitenVerteilungDependencies NennweitenVerteilungDependencies
        {
            get
            {
                return _nennweitenVerteilungDependencies;
            }
            private set
            {
                if (_nennweitenVerteilungDependencies == value) return;
                _nennweitenVerteilungDependencies = value;
                OnPropertyChanged(nameof(NennweitenVerteilungDependencies));
            }
        }

        public override void OnActivateViewModel()
        {
            base.OnActivateViewModel();

            // Only after the base has set the activation state is the factory called; otherwise
            // the property keeps its old value.
            if (IsViewModelActivated)
            {
                NennweitenVerteilungDependencies = _dependenciesFactory.Create();
            }
        }

        public override void OnDeactivateViewModel()
        {
            if (IsViewModelActivated)
            {
                // Setting null before the base call means bindings see the cleared value while the
                // view model still counts as activated.
                NennweitenVerteilungDependencies = null;
            }

            base.OnDeactivateViewModel();
        }
    }

}
