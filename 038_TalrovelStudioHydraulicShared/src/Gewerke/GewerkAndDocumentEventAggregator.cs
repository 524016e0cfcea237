/*
 * Event aggregator bound to one document and one Gewerk. Every event published through it is
 * stamped with both before it is passed to the base aggregator, and its methods accept only
 * GewerkAndDocumentEvent types.
 */
using System;
using Talrovel.Common.Services.Events;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Microsoft.Practices.Prism.PubSubEvents;

namespace Talrovel.Studio.Hydraulic.Shared.Gewerke
{
    public class GewerkAndDocumentEventAggregator : TalrovelEventAggregator, IGewerkAndDocumentEventAggregator
    {
        private readonly object _document;
        private readonly IGewerk _gewerk;

        public GewerkAndDocumentEventAggregator( object document, IGewerk gewerk )
        {
            _document = document;
            _gewerk = gewerk;
        }

        /// <summary>
        /// These methods hide the base ones rather than override them, so a call through a
        /// TalrovelEventAggregator reference skips both the stamping and the type constraint.
        /// </summary>
        public new TEvent Publish<TEvent>( TEvent publishEvent ) where TEvent : GewerkAndDocumentEvent
        {
            // This overwrites any Sender or Gewerk that the caller set.
            publishEvent.Sender = _document;
            publishEvent.Gewerk = _gewerk;

            return base.Publish<TEvent>(publishEvent);
        }

        public new SubscriptionToken Subscribe<TEvent>( Action<TEvent> subscriptionAction ) where TEvent : GewerkAndDocumentEvent
        {
            return base.Subscribe<TEvent>(subscriptionAction);
        }

        public new PubSubEvent<TEvent> GetEvent<TEvent>() where TEvent : GewerkAndDocumentEvent
        {
            return base.GetEvent<TEvent>();
        }

        public new void Unsubscribe<TEvent>( Action<TEvent> subscription ) where TEvent : GewerkAndDocumentEvent
        {
            base.Unsubscribe<TEvent>(subscription);
        }
    }
}
