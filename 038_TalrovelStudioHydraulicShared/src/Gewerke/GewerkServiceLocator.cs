/*
 * Resolves services from the Unity container of a document's Gewerk. When no document or Gewerk is
 * given, it uses the active project's document and the controller's active Gewerk. The methods
 * differ when no Gewerk container exists: Resolve falls back to the global ServiceLocator, while
 * TryResolve returns null.
 */
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Services;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Shared.Gewerke
{
    public static class GewerkServiceLocator
    {
        public static T Resolve<T>()
        {
            // A missing project or document leaves activeDocument null, so the container lookup is
            // skipped.
            IDocument activeDocument = ServiceLocator.Resolve<IProjectServices>().ActiveProject?.ActiveDocument;
            IUnityContainer gewerkContainer = activeDocument?.TryGetGewerkContainer(ServiceLocator.Resolve<IGewerkController>().AktivesGewerk);

            if (gewerkContainer != null)
            {
                return gewerkContainer.Resolve<T>();
            }
            else
            {
                return ServiceLocator.Resolve<T>();
            }
        }

        /// <summary>
        /// When no container is found, this returns null and does not fall back to the global
        /// locator.
        /// </summary>
        public static T TryResolve<T>(IDocument document = null, IGewerk gewerk = null) where T : class
        {
            IUnityContainer unityContainer = TryGetGewerkContainer(document, gewerk);

            if (unityContainer == null)
            {
                return null;
            }

            return unityContainer.TryResolveHack<T>();
        }

        public static IUnityContainer TryGetGewerkContainer(IDocument document = null, IGewerk gewerk = null)
        {
            IDocument activeDocument = document ?? ServiceLocator.Resolve<IProjectServices>().ActiveProject?.ActiveDocument;

            if (activeDocument == null)
            {
                return null;
            }

            IGewerk activeGewerk = gewerk ?? ServiceLocator.Resolve<IGewerkController>().AktivesGewerk;

            if (activeGewerk == null)
            {
                return null;
            }

            return activeDocument.TryGetGewerkContainer(activeGewerk);
        }
    }
}
