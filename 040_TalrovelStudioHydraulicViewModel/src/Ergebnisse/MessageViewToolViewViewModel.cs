/*
 * Keeps a message collection bound to the active document and Gewerk. The constructor resolves an
 * initial collection from the Unity container and subscribes to four global events. Document
 * events store the document and refresh right away. A Gewerk change only stores the Gewerk, and
 * the refresh waits for a global property change named AktivesGewerk, which queues UpdateModel on
 * the UI dispatcher. Every refresh replaces the collection with whatever GewerkServiceLocator
 * resolves for the current pair.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.ViewModels;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse
{
    public class MessageViewToolViewViewModel : ViewModelBase
    {
        private IMessageCollection _messageCollection;

        public MessageViewToolViewViewModel(IUnityContainer unityContainer, IGlobalEventAggregator globalEventAggregator)
        {
            var messageCollection = unityContainer.Resolve<IMessageCollection>();
            globalEventAggregator.Subscribe<DocumentOpeningEvent>(OnDocumentOpeningEvent);
            globalEventAggregator.Subscribe<ActiveDocumentChangedEvent>(OnActiveDocumentChangedEvent);
            globalEventAggregator.Subscribe<AktivesGewerkChangedEvent>(OnGewerkChanged);
            globalEventAggregator.Subscribe<PropertyChangedEvent>(OnGlobalPropertyChanged);
            _messageCollection = messageCollection;
        }

        private IDocument ActiveDocument { get; set; }

        private IGewerk AktivesGewerk { get; set; }

        private void OnGewerkChanged(AktivesGewerkChangedEvent obj)
        {
            AktivesGewerk = obj.AktivesGewerk;
        }

        private void OnGlobalPropertyChanged(PropertyChangedEvent e)
        {
            // Matches only the literal name "AktivesGewerk"; BeginInvoke runs UpdateModel later on
            // the UI thread, not within this handler.
            if (e.PropertyName == nameof(AktivesGewerk))
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new System.Action(UpdateModel));
            }
        }

        public IMessageCollection MessageCollection
        {
            get { return _messageCollection; }
            private set
            {
                if (value == _messageCollection)
                    return;

                _messageCollection = value;
                // An empty property name tells bindings that every property may have changed.
                OnPropertyChanged(string.Empty);
            }
        }

        private void UpdateModel()
        {
            MessageCollection = GewerkServiceLocator.TryResolve<IMessageCollection>(ActiveDocument, AktivesGewerk);
            // Raised even when the setter returned early because the resolved collection was
            // unchanged.
            OnPropertyChanged(string.Empty);
        }

        private void OnActiveDocumentChangedEvent(ActiveDocumentChangedEvent activeDocumentChangedEvent)
        {
            // A sender that is not an IDocument yields null here rather than an exception.
            ActiveDocument = activeDocumentChangedEvent.Sender as IDocument;
            UpdateModel();
        }

        private void OnDocumentOpeningEvent(DocumentOpeningEvent documentOpeningEvent)
        {
            // A hard cast: a sender that is not an IDocument throws InvalidCastException.
            ActiveDocument = (IDocument)documentOpeningEvent.Sender;
            UpdateModel();
        }
    }
}
