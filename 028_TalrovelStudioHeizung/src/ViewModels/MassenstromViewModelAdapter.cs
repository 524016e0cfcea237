/*
 * Exposes heating options to the UI only while the view model is activated. Activation obtains an
 * options factory from the trade-specific factory, and deactivation drops it.
 */
using System;

using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Heizung.ViewModels
{
    public class MassenstromViewModelAdapter : StudioToCoreUiViewModelAdapter
    {
        private readonly IGewerkSpezifischeFactory<Func<HeizungsOptionen>> _dependenciesFactory;
        private Func<HeizungsOptionen> _heizungsOptionenFactory;

        public MassenstromViewModelAdapter(IAktivesSelectionViewModel aktivesSelectionViewModel, IGlobalEventAggregator globalEventAggregator, IGewerkSpezifischeFactory<Func<HeizungsOptionen>> dependenciesFactory) : base(aktivesSelectionViewModel, globalEventAggregator)
        {
            _dependenciesFactory = dependenciesFactory;
        }

        /// <summary>
        /// Null before activation and after deactivation. Otherwise the factory is invoked on each
        /// read, so no options object is cached here.
        /// </summary>
        public HeizungsOptionen HeizungsOptionen => _heizungsOptionenFactory?.Invoke();

        #region OverridePluginViewModel

        public override void OnActivateViewModel()
        {
            // Base activation runs first, and the factory is only created if the view model ended
            // up activated.
            base.OnActivateViewModel();
            if (!IsViewModelActivated)
                return;

            _heizungsOptionenFactory = _dependenciesFactory.Create();
        }

        public override void OnDeactivateViewModel()
        {
            // The check and the clearing both happen before base deactivation is called.
            if (IsViewModelActivated)
            {
                _heizungsOptionenFactory = null;
            }

            base.OnDeactivateViewModel();
        }

        #endregion //OverridePluginViewModel
    }
}
