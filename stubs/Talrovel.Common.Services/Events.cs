// Stand-in for the maker's framework Talrovel.Common.Services (event aggregation): a small working replacement on
// top of the PubSubEvents stand-in. Each event type gets one PubSubEvent<T>; Publish hands the event object to
// every subscriber and returns it.
using System;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Talrovel.Common.Services.Events
{
	public partial class TalrovelEventAggregator
	{
		private readonly EventAggregator _eventAggregator = new EventAggregator();

		public PubSubEvent<TEvent> GetEvent<TEvent>()
		{
			return _eventAggregator.GetEvent<PubSubEvent<TEvent>>();
		}

		public TEvent Publish<TEvent>(TEvent publishEvent)
		{
			GetEvent<TEvent>().Publish(publishEvent);
			return publishEvent;
		}

		public SubscriptionToken Subscribe<TEvent>(Action<TEvent> subscriptionAction)
		{
			return GetEvent<TEvent>().Subscribe(subscriptionAction, ThreadOption.PublisherThread, true);
		}

		public SubscriptionToken Subscribe<TEvent>(Action<TEvent> subscriptionAction, Predicate<TEvent> filter)
		{
			return GetEvent<TEvent>().Subscribe(subscriptionAction, ThreadOption.PublisherThread, true, filter);
		}

		public void Unsubscribe<TEvent>(Action<TEvent> subscription)
		{
			GetEvent<TEvent>().Unsubscribe(subscription);
		}
	}
}
