/*
 * Finds or creates the Unity container registered, under the Gewerk's Id as the name, inside a
 * document's container. The Gewerk service locator and factory use these helpers to reach
 * Gewerk-specific services.
 */
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Shared.Extensions
{
    public static class DwgDocumentExtensions
    {
        public static IUnityContainer GetGewerkContainer(this IDocument dwgDocument, Talrovel.Core.Hydraulic.Services.GewerkModel.IGewerk gewerk)
        {
            // Unlike the Try variant, this does not screen a null gewerk or a missing registration
            // before resolving.
            return dwgDocument.UnityContainer.Resolve<IUnityContainer>(gewerk.Id);
        }

        public static IUnityContainer TryGetGewerkContainer(this IDocument dwgDocument, IGewerk gewerk)
        {
            if (gewerk == null)
            {
                return null;
            }

            return dwgDocument.UnityContainer.TryResolveHack<IUnityContainer>(gewerk.Id);
        }

        public static IUnityContainer CreateAndRegisterGewerkContainer(
            this IDocument dwgDocument, 
            IGewerk gewerk)
        {
            return gewerk.CreateAndRegisterGewerkContainer(dwgDocument.UnityContainer);
        }
    }
}
