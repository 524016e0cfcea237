// Stand-in for Prism's Microsoft.Practices.Prism.PubSubEvents: a small working replacement (events held by type in
// an aggregator; subscribe with an optional filter, publish, unsubscribe by token or by action). Subscribers are
// held strongly; UIThread and PublisherThread both deliver on the publishing thread, BackgroundThread on the
// thread pool.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Microsoft.Practices.Prism.PubSubEvents
{
	public enum ThreadOption
	{
		PublisherThread,
		UIThread,
		BackgroundThread
	}

	public partial class SubscriptionToken : IEquatable<SubscriptionToken>, IDisposable
	{
		private readonly Guid _token = Guid.NewGuid();
		private Action<SubscriptionToken> _unsubscribe;

		public SubscriptionToken(Action<SubscriptionToken> unsubscribeAction)
		{
			_unsubscribe = unsubscribeAction;
		}

		public bool Equals(SubscriptionToken other) => other != null && _token == other._token;

		public override bool Equals(object obj) => Equals(obj as SubscriptionToken);

		public override int GetHashCode() => _token.GetHashCode();

		public void Dispose()
		{
			_unsubscribe?.Invoke(this);
			_unsubscribe = null;
		}
	}

	public abstract partial class EventBase
	{
		protected sealed class Subscription
		{
			public SubscriptionToken Token;
			public Delegate Action;
			public Delegate Filter;
			public ThreadOption ThreadOption;
		}

		private readonly List<Subscription> _subscriptions = new List<Subscription>();

		protected SubscriptionToken InternalSubscribe(Delegate action, Delegate filter, ThreadOption threadOption)
		{
			var subscription = new Subscription { Token = new SubscriptionToken(Unsubscribe), Action = action, Filter = filter, ThreadOption = threadOption };
			lock (_subscriptions) _subscriptions.Add(subscription);
			return subscription.Token;
		}

		protected Subscription[] Snapshot()
		{
			lock (_subscriptions) return _subscriptions.ToArray();
		}

		protected void RemoveWhere(Func<Subscription, bool> predicate)
		{
			lock (_subscriptions) _subscriptions.RemoveAll(s => predicate(s));
		}

		public virtual void Unsubscribe(SubscriptionToken token) => RemoveWhere(s => s.Token.Equals(token));

		public virtual bool Contains(SubscriptionToken token) => Snapshot().Any(s => s.Token.Equals(token));
	}

	public partial class PubSubEvent<TPayload> : EventBase
	{
		public SubscriptionToken Subscribe(Action<TPayload> action) => Subscribe(action, ThreadOption.PublisherThread, false, null);

		public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption) => Subscribe(action, threadOption, false, null);

		public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive) => Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive, null);

		public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive) => Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);

		public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
		{
			if (action == null) throw new ArgumentNullException(nameof(action));
			return InternalSubscribe(action, filter, threadOption);
		}

		public virtual void Publish(TPayload payload)
		{
			foreach (var subscription in Snapshot())
			{
				var filter = (Predicate<TPayload>)subscription.Filter;
				if (filter != null && !filter(payload)) continue;
				var action = (Action<TPayload>)subscription.Action;
				if (subscription.ThreadOption == ThreadOption.BackgroundThread)
					ThreadPool.QueueUserWorkItem(_ => action(payload));
				else
					action(payload);
			}
		}

		/// <summary>
		/// Every subscription whose action equals the given one is removed here, whereas Prism
		/// removes only the first such subscription and leaves any duplicates subscribed.
		/// </summary>
		public virtual void Unsubscribe(Action<TPayload> subscriber) => RemoveWhere(s => Equals(s.Action, subscriber));

		public virtual bool Contains(Action<TPayload> subscriber) => Snapshot().Any(s => Equals(s.Action, subscriber));
	}

	public partial interface IEventAggregator
	{
		TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
	}

	public partial class EventAggregator : IEventAggregator
	{
		private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

		public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
		{
			lock (_events)
			{
				if (!_events.TryGetValue(typeof(TEventType), out var existing))
				{
					existing = new TEventType();
					_events[typeof(TEventType)] = existing;
				}
				return (TEventType)existing;
			}
		}
	}
}
