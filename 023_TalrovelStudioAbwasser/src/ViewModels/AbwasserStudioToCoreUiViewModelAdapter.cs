/*
 * Wastewater version of the view-model adapter between the application shell and the core UI. It
 * adds a factory that hands out the wastewater calculation options.
 */
using System;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Abwasser.ViewModels
{
    public class AbwasserStudioToCoreUiViewModelAdapter : StudioToCoreUiViewModelAdapter
    {
        public Func<AbwasserBerechnungsOptions> AbwasserOptionenFactory { get; }

        public AbwasserStudioToCoreUiViewModelAdapter(IAktivesSelectionViewModel aktivesSelectionViewModel, IGlobalEventAggregator globalEventAggregator, IAbwasserAuslegungsOptionenController auslegungsOptionenController)
            : base(
                aktivesSelectionViewModel,
                globalEventAggregator)
        {
            // The lambda reads BerechnungOptions on every call, so callers get the controller's
            // current options rather than the ones present at construction.
            AbwasserOptionenFactory = () => (auslegungsOptionenController).BerechnungOptions;
        }
    }
}
