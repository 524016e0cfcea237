/*
 * Plugs the classic parts list into the host for DWG and KTS documents. Global setup runs the base
 * registration first and then hands the container to the PartsListBootStrapperService singleton.
 * Per-document setup registers AlteGewerkePartsListUpdater as the IPartsListUpdater in the
 * document's HeizUndKühlLast gewerk container, but not for ".kts" documents.
 */
using System.Linq;

using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Partslist;
using Talrovel.Studio.Partslist.Glue;

using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Classic.Partslist
{
    public class ClassicPartslistPlugin : TalrovelPlugin
    {
        public ClassicPartslistPlugin()
            : base("ClassicPartslistPlugin", "Classic-Stücklisten-Plugin", null)
        {
            SupportedFileExtensions =
                DwgDocumentFileExtensions.Concat(KtsDocumentFileExtensions).ToArray();
        }

        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            base.RegisterGlobalServices(unityContainer);
            PartsListBootStrapperService.Singleton.InitGlobalServices(unityContainer);
        }

        public override void RegisterDocumentServices(object documentObject, IUnityContainer unityContainer, string documentExtension)
        {
            base.RegisterDocumentServices(documentObject, unityContainer, documentExtension);

            // The direct cast throws InvalidCastException if the host passes an object that is not
            // an IDocument.
            var document = (IDocument)documentObject;
            // This is an exact, case-sensitive comparison, so an extension such as ".KTS" still
            // gets the updater.
            if (documentExtension != ".kts")
            {
                RegisterGewerk(document, Gewerk.HeizUndKühlLast);
            }
        }

        private void RegisterGewerk(IDocument document, IGewerk gewerk)
        {
            var childContainer = document.TryGetGewerkContainer(gewerk);
            // A document with no container for this gewerk gets no updater, and no error is
            // raised.
            if (childContainer == null)
                return;

            // With ContainerControlledLifetimeManager, the child container returns the same
            // updater instance on every resolve.
            childContainer.RegisterType<IPartsListUpdater, AlteGewerkePartsListUpdater>(new ContainerControlledLifetimeManager());
        }
    }
}
