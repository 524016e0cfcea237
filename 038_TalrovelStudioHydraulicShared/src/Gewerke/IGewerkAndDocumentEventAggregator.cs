using System;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Talrovel.Studio.Hydraulic.Shared.Gewerke
{
	/// <summary>
	/// Event aggregator of one drawing and trade; it carries only GewerkAndDocumentEvent types.
	/// </summary>
	public interface IGewerkAndDocumentEventAggregator
	{
		TEvent Publish<TEvent>(TEvent publishEvent) where TEvent : GewerkAndDocumentEvent;

		SubscriptionToken Subscribe<TEvent>(Action<TEvent> subscriptionAction) where TEvent : GewerkAndDocumentEvent;

		void Unsubscribe<TEvent>(Action<TEvent> subscriptionAction) where TEvent : GewerkAndDocumentEvent;

		PubSubEvent<TEvent> GetEvent<TEvent>() where TEvent : GewerkAndDocumentEvent;
	}
}
