/*
 * Wires the parts-list bootstrapper into the host's Unity containers, once globally and again per
 * document, adding heating parts-list services only where a document has a heating trade
 * container.
 */
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Partslist.Generator;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Partslist;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Heizung.Partslist
{
    public class HeizungPartslistPlugin : TalrovelPlugin
    {
        public HeizungPartslistPlugin() : base("HeizungPartslistPlugin", "Heizung-Stücklisten-Plugin", null)
        {
            SupportedFileExtensions = DwgDocumentFileExtensions;
        }

        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            base.RegisterGlobalServices(unityContainer);
            PartsListBootStrapperService.Singleton.InitGlobalServices(unityContainer);
        }

        public override void RegisterDocumentServices(object documentObject, IUnityContainer unityContainer, string documentExtension)
        {
            base.RegisterDocumentServices(documentObject, unityContainer, documentExtension);
            // The direct cast throws if the object is not an IDocument; a null container means the
            // document has no heating trade, so nothing more is registered.
            var gewerkContainer = ((IDocument)documentObject).TryGetGewerkContainer((IGewerk)HeizungsGewerk.Gewerk);
            if (gewerkContainer != null)
            {
                // The registration is named with the generator's full type name, so it can coexist
                // with other named generator registrations in this container.
                gewerkContainer.RegisterType<IGewerkStücklistenGenerator, GewerkStücklistenGenerator>(typeof(GewerkStücklistenGenerator).ToString());
                PartsListBootStrapperService.Singleton.RegisterGewerkServices(gewerkContainer);
            }
        }
    }
}
