/*
 * Relays option and property change events, delivered through three delegate properties, onto the
 * Gewerk-and-document event aggregator. The constructor binds each delegate to a private method
 * that republishes the received event unchanged. Only the HydraulikOptionen handler also sends a
 * property grid refresh on the global aggregator.
 */
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.Optionen;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor;

namespace Talrovel.Studio.Hydraulic.Views.Services
{
    public class OptionsChangedHandler : IOptionsChangedHandler
    {
        private readonly IGewerkAndDocumentEventAggregator _gewerkAndDocumentEventAggregator;
        private readonly IGlobalEventAggregator _globalEventAggregator;

        /// <summary>
        /// The handlers are exposed as delegates so a holder of the interface can pass them on as
        /// callbacks. Each is bound once in the constructor to a method group, so none is null
        /// after construction.
        /// </summary>
        public BauteilOderTeilstreckenPropertyChangedHandler BauteilOderTeilstreckenPropertyChangedHandler { get; }

        public ErfassungsOptionenChangedHandler ErfassungsOptionenChangedHandler { get; }

        public HydraulikOptionenChangedHandler HydraulikOptionenChangedHandler { get; }

        public OptionsChangedHandler(IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator,
            IGlobalEventAggregator globalEventAggregator)
        {
            _gewerkAndDocumentEventAggregator = gewerkAndDocumentEventAggregator;
            _globalEventAggregator = globalEventAggregator;

            BauteilOderTeilstreckenPropertyChangedHandler = OnBauteilOderTeilstreckenPropertyChanged;
            ErfassungsOptionenChangedHandler = OnErfassungsOptionenChanged;
            HydraulikOptionenChangedHandler = OnHydraulikOptionenChanged;
        }


        private void OnHydraulikOptionenChanged(HydraulikOptionenChangedEvent obj)
        {
            _gewerkAndDocumentEventAggregator.Publish(obj);
            // This is published after the forwarded event. The refresh request reaches global
            // listeners only once the scoped aggregator's Publish call has returned.
            _globalEventAggregator.Publish(new GlobalRefreshPropertyGridEvent());
        }


        private void OnErfassungsOptionenChanged(ErfassungsOptionenChangedEvent obj)
        {
            _gewerkAndDocumentEventAggregator.Publish(obj);
        }

        private void OnBauteilOderTeilstreckenPropertyChanged(BauteilOderTeilstreckenPropertyChangedEvent obj)
        {
            _gewerkAndDocumentEventAggregator.Publish(obj);
        }
    }
}
