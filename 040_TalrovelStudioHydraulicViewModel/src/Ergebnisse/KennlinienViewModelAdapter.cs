/*
 * Wraps the Kennlinien dependencies for the studio's activation cycle. The dependencies are
 * created from a Gewerk-specific factory on activation and dropped on deactivation, and each
 * change is announced under the property's name so bound views can rebind.
 */
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse
{
    public class KennlinienViewModelAdapter : StudioToCoreUiViewModelAdapter
    {
        private readonly IGewerkSpezifischeFactory<IKennlinienDependencies> _dependenciesFactory;
        private IKennlinienDependencies _kennlinienDependencies;


        public KennlinienViewModelAdapter(
            IAktivesSelectionViewModel aktivesSelectionViewModel,
            IGlobalEventAggregator globalEventAggregator, IGewerkSpezifischeFactory<IKennlinienDependencies> dependenciesFactory) : base(
            aktivesSelectionViewModel,
            globalEventAggregator)
        {
            _dependenciesFactory = dependenciesFactory;
        }

        public IKennlinienDependencies KennlinienDependencies
        {
            get
            {
                return _kennlinienDependencies;
            }
            private set
            {
                // Reference comparison, so activating again with the same instance raises nothing;
                // a fresh instance from Create always notifies.
                if (_kennlinienDependencies == value) return;
                _kennlinienDependencies = value;
                OnPropertyChanged(nameof(KennlinienDependencies));
            }
        }

        public override void OnActivateViewModel()
        {
            base.OnActivateViewModel();

            // Checked after the base call, so the factory runs only once the base reports the view
            // model as activated.
            if (IsViewModelActivated)
            {
                KennlinienDependencies = _dependenciesFactory.Create();
            }
        }

        public override void OnDeactivateViewModel()
        {
            // Cleared before the base call, while the activated flag still reflects the state
            // being left.
            if (IsViewModelActivated)
            {
                KennlinienDependencies = null;
            }

            base.OnDeactivateViewModel();
        }
    }
}
