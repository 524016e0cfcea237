/*
 * Creates T from the active document's container for the active Gewerk, or from the injected
 * container when no such container exists.
 */
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Services;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Shared.Gewerke
{
    public class GewerkSpezifischeFactory<T> : IGewerkSpezifischeFactory<T>
    {
        private readonly IUnityContainer _unityContainer;
        private readonly IGewerkController _gewerkController;
        private readonly IProjectServices _projectServices;

        public GewerkSpezifischeFactory( IUnityContainer unityContainer, IGewerkController gewerkController, IProjectServices projectServices )
        {
            _unityContainer = unityContainer;
            _gewerkController = gewerkController;
            _projectServices = projectServices;
        }

        public T Create()
        {
            IGewerk gewerk = _gewerkController.AktivesGewerk;
            var document = _projectServices.ActiveProject?.ActiveDocument;
            // A null active Gewerk yields no container, because of the extension's null check.
            IUnityContainer gewerkContainer = document?.TryGetGewerkContainer(gewerk);

            // Either way, the active Gewerk is given as a DependencyOverride for IGewerk, so T
            // receives it even when it is resolved from the injected container.
            return (gewerkContainer ?? _unityContainer).Resolve<T>(new DependencyOverride<IGewerk>(gewerk));

        }
    }
}
