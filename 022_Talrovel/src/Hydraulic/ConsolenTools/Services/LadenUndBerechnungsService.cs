/*
 * Loads a stored pipe network for the trade (Gewerk) that a subclass supplies. LoadNetwork builds
 * a container for that trade and makes it the service locator's container. It then registers
 * document services, reads options from the archive file and reads the network from the matching
 * .network file. The no-op options handler and event aggregator let services that raise
 * notifications run with no listeners.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrovel.Core.Hydraulic.Contracts.RohrFolgen;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.Optionen;
using Talrovel.Core.Manufacturer.HerstellerAuswahl;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Persistence.Persistence;
using Talrovel.Studio.Hydraulic.Persistence.Services;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Microsoft.Practices.Unity;
using Talrovel.Core.Hydraulic.Persistence.Network;

namespace Talrovel.Hydraulic.ConsolenTools.Services
{
    public abstract class LadenUndBerechnungsService
    {
        /// <summary>
        /// Root container: it is the parent passed to CreateAndRegisterGewerkContainer, and
        /// LadeOptionen also receives it.
        /// </summary>
        private readonly IUnityContainer _unityContainer;

        protected abstract IGewerk Gewerk { get; }

        protected LadenUndBerechnungsService(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
        }

        /// <summary>
        /// Both out containers and collections are new on every call, and each call switches the
        /// global service locator again.
        /// </summary>
        protected void LoadNetwork(string fileName,
            out IMutablePipeNetwork mutablePipeNetwork,
            out IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale,
            out IUnityContainer gewerkContainer)
        {
            gewerkContainer = Gewerk.CreateAndRegisterGewerkContainer(_unityContainer);
            // This is set before the file checks, so the locator already points at the new
            // container even if a check then throws.
            ServiceLocator.SetUnityContainer(gewerkContainer);

            // Only the extension changes: "C:\plan.abc" gives "C:\plan.network", so both files
            // must share a folder and base name.
            var networkFilePath = Path.ChangeExtension(fileName, ".network");
            if (!File.Exists(fileName))
            {
                throw new Exception($"Die zu ladende Datei '{fileName}' exisitiert nicht");
            }

            if (!File.Exists(networkFilePath))
            {
                throw new Exception($"Die zu ladende Datei '{networkFilePath}' exisitiert nicht");
            }
            
            // Registrations must come before the Resolve calls below, which depend on them;
            // subclasses extend this through the override.
            RegisterDocumentServices(gewerkContainer);

            var gewerkController = gewerkContainer.Resolve<IGewerkController>();
            gewerkController.AktivesGewerk = Gewerk;

            var pipeNetworkImportFilter = gewerkContainer.Resolve<IPipeNetworkImportFilter>();
            var pinkArchiv = PinkArchiv.Open(fileName);
            var isRepariert = false;
            // The repair flag starts false and is passed by reference, and options load against
            // the root container, not the trade container.
            pipeNetworkImportFilter.LadeOptionen(pinkArchiv, _unityContainer, ref isRepariert, Gewerk);

            // LoadNetwork fills this empty network in place, and its return value carries only the
            // section properties.
            mutablePipeNetwork = new PipeNetworkBase();
            var networkSerializer = gewerkContainer.Resolve<NetworkXmlSerializer>();
            var teilstreckenMerkmale = networkSerializer.LoadNetwork(networkFilePath, mutablePipeNetwork, this.Gewerk.Id);

            // Keyed by section id; two entries with the same id make ToDictionary throw an
            // ArgumentException.
            importierteTeilstreckenMerkmale = teilstreckenMerkmale.ToDictionary(t => t.TeilstreckenId, t => t);
        }

        protected virtual void RegisterDocumentServices(IUnityContainer gewerkContainer)
        {
            gewerkContainer.RegisterType<IOptionsChangedHandler, FakeOptionsChangedHandler>();
            gewerkContainer.RegisterInstance<IGewerkAndDocumentEventAggregator>(new FakeGewerkAndDocumentEventAggregator());
            // Transient lifetime hands out a new instance on every resolve.
            gewerkContainer.RegisterType<IRohrfolgeErmittler, RohrfolgeErmittler>(new TransientLifetimeManager());
            // This lifetime shares one instance per container for as long as that container lives.
            gewerkContainer.RegisterType<IHerstellerDatenManager, HerstellerDatenManager>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Every property returns a new handler whose delegate ignores its arguments, so option
        /// changes have no effect.
        /// </summary>
        private class FakeOptionsChangedHandler : IOptionsChangedHandler
        {
            public BauteilOderTeilstreckenPropertyChangedHandler BauteilOderTeilstreckenPropertyChangedHandler => new BauteilOderTeilstreckenPropertyChangedHandler(args => { });
            public ErfassungsOptionenChangedHandler ErfassungsOptionenChangedHandler => new ErfassungsOptionenChangedHandler(args => { });
            public HydraulikOptionenChangedHandler HydraulikOptionenChangedHandler => new HydraulikOptionenChangedHandler(args => { });
        }

        /// <summary>
        /// Publish returns the default value and Subscribe and GetEvent return null, so nothing is
        /// delivered and callers must tolerate null.
        /// </summary>
        private class FakeGewerkAndDocumentEventAggregator : IGewerkAndDocumentEventAggregator
        {
            public TEvent Publish<TEvent>(TEvent publishEvent) where TEvent : GewerkAndDocumentEvent
            {
                return default;
            }

            public Microsoft.Practices.Prism.PubSubEvents.SubscriptionToken Subscribe<TEvent>(System.Action<TEvent> subscriptionAction) where TEvent : GewerkAndDocumentEvent
            {
                return null;
            }

            public void Unsubscribe<TEvent>(System.Action<TEvent> subscriptionAction) where TEvent : GewerkAndDocumentEvent
            {
            }

            public Microsoft.Practices.Prism.PubSubEvents.PubSubEvent<TEvent> GetEvent<TEvent>() where TEvent : GewerkAndDocumentEvent
            {
                return null;
            }
        }
    }
}
