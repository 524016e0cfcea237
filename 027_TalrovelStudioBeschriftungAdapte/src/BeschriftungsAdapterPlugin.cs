/*
 * Plugs the labeling adapter into the Studio plugin model for DWG documents. The global hook and
 * the document hook each run the base registration first and then hand over to the bootstrapper.
 * For a document, it asks the document's container for the Gewerk controller and registers Gewerk
 * services in the container of each available Gewerk that the document has.
 */
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Studio.Beschriftung.Adapter.Services;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Beschriftung.Adapter
{
    public class BeschriftungsAdapterPlugin : TalrovelPlugin
    {
        public BeschriftungsAdapterPlugin() : base("Adapter", "Adapter für Talrovel Studio")
        {
            SetImage("Images/plugin_32.png");
            SupportedFileExtensions = DwgDocumentFileExtensions;
        }
        
        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            base.RegisterGlobalServices(unityContainer);
            BeschriftungsAdapterBootStrapperService.RegisterGlobalServices(unityContainer);
        }

        public override void RegisterDocumentServices(object document, IUnityContainer unityContainer, string documentExtension)
        {
            base.RegisterDocumentServices(document, unityContainer, documentExtension);

            // The direct cast throws InvalidCastException when the document does not implement
            // IDwgDocument.
            var dwgDocument = (CadApi.DocumentHandling.IDwgDocument) document;

            // Resolving from the document container depends on the base registration above having
            // run.
            var gewerkController = unityContainer
                .Resolve<Hydraulic.Shared.Gewerke.IGewerkController>();

            foreach (var gesActivGewerk in gewerkController.VerfügbareGewerke)
            {
                var gewerkContainer = dwgDocument.TryGetGewerkContainer(gesActivGewerk);

                // A null result means the document has no container for this Gewerk, and that
                // Gewerk is skipped.
                if (gewerkContainer != null)
                {
                    BeschriftungsAdapterBootStrapperService.RegisterGewerkServices(gewerkContainer, gesActivGewerk);
                }
            }
        }
    }
}
