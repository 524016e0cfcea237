// Stand-in for the application engine Talrovel.Studio.Engine (events): the global aggregator, the per-document
// aggregator and the aggregator that passes events on only for a given (or the active) document. Working
// replacement on the TalrovelEventAggregator stand-in.
using System;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Unity;
using Talrovel.Common.Services.Events;
using Talrovel.Studio.Engine.DocumentModel;

namespace Talrovel.Studio.Engine.Events
{
	/// <summary>Base of the events published on the global aggregator; Sender is the document (or object) they concern.</summary>
	public partial class GlobalEvent
	{
		public object Sender { get; set; }
	}

	public partial interface IGlobalEventAggregator
	{
		PubSubEvent<TEvent> GetEvent<TEvent>();
		TEvent Publish<TEvent>(TEvent publishEvent);
		SubscriptionToken Subscribe<TEvent>(Action<TEvent> subscriptionAction);
		void Unsubscribe<TEvent>(Action<TEvent> subscription);
	}

	public partial class GlobalEventAggregator : TalrovelEventAggregator, IGlobalEventAggregator
	{
	}

	/// <summary>Published when a document has been opened and its services are registered.</summary>
	public partial class DocumentOpenedEvent : GlobalEvent
	{
		public IUnityContainer UnityContainer { get; set; }

		public IDocument Document => Sender as IDocument;
	}

	/// <summary>Published when another document becomes the active one (Sender: the new active document, or null).</summary>
	public partial class ActiveDocumentChangedEvent : GlobalEvent
	{
		public IDocument OldDocument { get; set; }
	}

	public partial class DocumentClosedEvent : GlobalEvent
	{
	}
}

namespace Talrovel.Studio.Engine.Events.Document
{
	/// <summary>Aggregator of one document (registered in its container).</summary>
	public partial interface IDocumentEventAggregator
	{
		PubSubEvent<TEvent> GetEvent<TEvent>();
		TEvent Publish<TEvent>(TEvent publishEvent);
		SubscriptionToken Subscribe<TEvent>(Action<TEvent> subscriptionAction);
		void Unsubscribe<TEvent>(Action<TEvent> subscription);
	}

	public partial class DocumentEventAggregator : TalrovelEventAggregator, IDocumentEventAggregator
	{
	}

	public partial class DocumentSavingEvent : GlobalEvent
	{
	}
}

namespace Talrovel.Studio.Engine.DocumentModel
{
	using Talrovel.Studio.Engine.Events;

	/// <summary>
	/// Global events passed on only when their Sender is the given document (Subscribe) or the document that is
	/// active when the event is published (SubscribeForActiveDocument).
	/// </summary>
	public partial interface IActiveDocumentEventAggregator
	{
		SubscriptionToken Subscribe<TEvent>(Action<TEvent> subscriptionAction, IDocument document) where TEvent : GlobalEvent;
		SubscriptionToken SubscribeForActiveDocument<TEvent>(Action<TEvent> subscriptionAction) where TEvent : GlobalEvent;
		void Unsubscribe<TEvent>(Action<TEvent> subscription) where TEvent : GlobalEvent;
	}

	public partial class ActiveDocumentEventAggregator : IActiveDocumentEventAggregator
	{
		private readonly IGlobalEventAggregator _globalEventAggregator;

		public ActiveDocumentEventAggregator(IGlobalEventAggregator globalEventAggregator)
		{
			_globalEventAggregator = globalEventAggregator;
		}

		/// <summary>The document that is active now; set by the host when the active document changes.</summary>
		public static IDocument ActiveDocument { get; set; }

		public SubscriptionToken Subscribe<TEvent>(Action<TEvent> subscriptionAction, IDocument document) where TEvent : GlobalEvent
		{
			return _globalEventAggregator.GetEvent<TEvent>().Subscribe(subscriptionAction, ThreadOption.PublisherThread, true,
				e => IsFor(e.Sender, document));
		}

		public SubscriptionToken SubscribeForActiveDocument<TEvent>(Action<TEvent> subscriptionAction) where TEvent : GlobalEvent
		{
			return _globalEventAggregator.GetEvent<TEvent>().Subscribe(subscriptionAction, ThreadOption.PublisherThread, true,
				e => ActiveDocument != null && IsFor(e.Sender, ActiveDocument));
		}

		public void Unsubscribe<TEvent>(Action<TEvent> subscription) where TEvent : GlobalEvent
		{
			_globalEventAggregator.Unsubscribe(subscription);
		}

		/// <summary>
		/// A sender counts for a document when it is the document or names it as its engine document; an event
		/// published with no sender is one of the active document.
		/// </summary>
		private static bool IsFor(object sender, IDocument document)
		{
			return ReferenceEquals(sender, document) || (sender is IHasEngineDocument owner && ReferenceEquals(owner.EngineDocument, document))
				|| (sender == null && document != null && ReferenceEquals(document, ActiveDocument));
		}
	}

	/// <summary>Implemented by objects that belong to an engine document (e.g. the CAD document of a drawing).</summary>
	public partial interface IHasEngineDocument
	{
		IDocument EngineDocument { get; }
	}
}
