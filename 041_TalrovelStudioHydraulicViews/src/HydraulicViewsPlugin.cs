/*
 * Registers the plugin's hydraulic view services with Unity. The quickfixes and the perspective
 * activator go once into the global container, and the component display and component selection
 * services go into each document's container. Both overrides call the base method first, so the
 * base registrations are made before these mappings.
 */
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Core.Hydraulic.Services.QuickFixes;
using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
using Talrovel.Studio.CadApi.Perspectives;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Hydraulic.Views.Quickfixes;
using Talrovel.Studio.Hydraulic.Views.Services;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Views
{
    public class HydraulicViewsPlugin : TalrovelPlugin
    {
        public HydraulicViewsPlugin()
            : base("Talrovel.Studio.Hydraulic.Views", "Talrovel.Studio.Hydraulic.Views für Talrovel Studio", null)
        {
            // The plugin declares support only for the DWG document extensions.
            SupportedFileExtensions = DwgDocumentFileExtensions;
        }

        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            base.RegisterGlobalServices(unityContainer);
            // These mappings are registered without a lifetime manager, so Unity creates a new
            // instance on every resolve.
            unityContainer.RegisterType<IDeleteDrawingObjectQuickfix, DeleteDrawingObjectQuickfix>();
            unityContainer.RegisterType<IRotateBauteile180Quickfix, RotateBauteile180Quickfix>();
            unityContainer.RegisterType<IPerspectiveActivator, PerspectiveActivator>();
        }

        public override void RegisterDocumentServices(object document, IUnityContainer unityContainer, string documentExtension)
        {
            base.RegisterDocumentServices(document, unityContainer, documentExtension);
            unityContainer.RegisterType<IBauteilAnzeigeService, StudioBauteilAnzeigeService>();
            unityContainer.RegisterType<IComponentSelectionService, StudioComponentSelectionService>();
        }
    }
}
