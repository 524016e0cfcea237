/*
 * Heating options controller for the studio that, besides the base construction, subscribes the
 * inherited OnHydraulikOptionenChanged handler to HydraulikOptionenChangedEvent on the given event
 * aggregator.
 */
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.RohrConfiguration.Repositories;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using System;

namespace Talrovel.Studio.Heizung.Views
{
	internal class StudioHeizungsAuslegungsOptionenController : HeizungsAuslegungsOptionenController
	{
		/// <summary>
		/// The option and repository sources arrive as factories and are passed to the base
		/// unchanged.
		/// </summary>
		public StudioHeizungsAuslegungsOptionenController(Func<HeizungsOptionen> heizungsoptionen,
			Func<IRohrfolgeProvider> rohrfolgeProviderFactory, Func<IRohrConfigurationRepository> rohrConfigurationRepositoryFactory,
			IGewerkAndDocumentEventAggregator eventAggregator)
			: base(heizungsoptionen, rohrfolgeProviderFactory, rohrConfigurationRepositoryFactory)
		{
			eventAggregator.Subscribe<Core.Hydraulic.Services.Events.HydraulikOptionenChangedEvent>(OnHydraulikOptionenChanged);
		}
	}
}
