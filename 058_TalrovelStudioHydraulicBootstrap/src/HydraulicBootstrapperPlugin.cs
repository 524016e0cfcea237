/*
 * Registers the hydraulic services in the global Unity container when the plugin starts. It adds
 * Gewerk.HeizUndKühlLast under its Id, one shared Gewerk controller, the Gewerk-aware data context
 * provider, product data and product services whose progress events feed the progress indicator,
 * and the component repositories. It also hooks the command resolver, so that commands can be
 * resolved from the child container that a document holds for the active Gewerk.
 */
using System;
using Talrovel.Common.Installation;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Repositories;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Products;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Infos;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Engine.Services.UserInterface;
using Talrovel.Studio.Hydraulic.Shared;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.UI.WPF;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Bootstrapper
{
    public class HydraulicBootstrapperPlugin : TalrovelPlugin
    {
        private readonly IProgressIndicator _progressIndicator;
        private readonly IApplicationInfo _applicationInfo;

        public HydraulicBootstrapperPlugin(IProgressIndicator progressIndicator, IApplicationInfo applicationInfo)
            : base("Hydraulic.Bootstrapper", "Hydraulic.Bootstrapper")
        {
            _progressIndicator = progressIndicator;
            _applicationInfo = applicationInfo;
        }

        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            RegisterGewerk(unityContainer, Gewerk.HeizUndKühlLast);

            // ContainerControlledLifetimeManager makes the controller a single shared instance, so
            // the command resolver hook below and the data context provider read the same active
            // Gewerk.
            unityContainer.RegisterType<IGewerkController, GewerkController>(new ContainerControlledLifetimeManager());
            // The lambda resolves the controller only when a command is looked up, not at
            // registration time, and yields null while no Gewerk is active.
            CommandResolver.TryGetChildContainer =
                documentUnityContainer =>
                    TryGetChildContainer(unityContainer.Resolve<IGewerkController>(), documentUnityContainer);

            unityContainer.RegisterType<IDataContextProvider, GewerkSpecificDataContextProvider>(new ContainerControlledLifetimeManager());
            unityContainer.RegisterType<IBauteilFactory, BauteilFactory>(new ContainerControlledLifetimeManager());

            var applicationFolders = unityContainer.Resolve<IApplicationFolders>();

            // Product data is built from the ProgramData folder and the installation's Derivat, so
            // IApplicationFolders must already be registered in this container, or the Resolve
            // call above fails.
            var unfilteredProductData = new UnfilteredProductData(applicationFolders.ProgramData, _applicationInfo.InstallationInfo.GetDerivat());
            unfilteredProductData.Progress += _progressIndicator.DefaultProgressEventHandler;
            unityContainer.RegisterInstance<IUnfilteredProductData>(unfilteredProductData);

            var productServices = new ProductServices(unfilteredProductData, applicationFolders.ProgramData);
            productServices.Progress += _progressIndicator.DefaultProgressEventHandler;
            unityContainer.RegisterInstance<IProductServices>(productServices);

            // Both repository interfaces resolve to the same ComponentRepository.DefaultInstance
            // object.
            unityContainer.RegisterInstance<IComponentRepository>(ComponentRepository.DefaultInstance);
            unityContainer.RegisterInstance<IBauteilGruppenRepository>(ComponentRepository.DefaultInstance);

            unityContainer.RegisterType<IProductInformationSourceRepository, StudioProductInformationSourceReposiotry>(new ContainerControlledLifetimeManager());
        }

        private static void RegisterGewerk(IUnityContainer unityContainer, IGewerk gewerk)
        {
            // The Gewerk's Id is the registration name, so several Gewerke can be registered side
            // by side and each can be resolved by its Id.
            unityContainer.RegisterInstance(gewerk.Id, gewerk);
        }

        private IUnityContainer TryGetChildContainer(IGewerkController gewerkController, IUnityContainer documentUnityContainer)
        {
            var aktivesGewerk = gewerkController.AktivesGewerk;
            if (aktivesGewerk != null)
            {
                // Looks up a container registered under the active Gewerk's Id in the document's
                // container.
                return documentUnityContainer.TryResolveHack<IUnityContainer>(aktivesGewerk.Id);
            }
            return null;
        }
    }
}
