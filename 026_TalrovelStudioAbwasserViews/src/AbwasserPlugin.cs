/*
 * Plugs the wastewater trade into the studio's Unity container and wires up its dialogs and UI.
 * The studio engine constructs the plugin with its dependencies and then calls
 * RegisterGlobalServices, which is the only place the stored fields are used. That method
 * registers the trade object, passes the container to the bootstrapper service, initialises
 * AbwasserUI, and maps two editor view models to their dialog windows. AbwasserUI gets a callback
 * instead of a fixed value, so it reads the pipe-section options through the controller factory
 * each time it needs them.
 */
using Talrovel.Common.UiServices.ViewModels;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.RohrConfiguration;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.UI.Abwasser.ViewModels.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Abwasser.Views;
using Talrovel.Core.Hydraulic.UI.Abwasser.Views.Dialogs.OptionenEditor;
using Talrovel.Core.Material.Contracts;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Engine.Resolver;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Abwasser.Views
{
    public class AbwasserPlugin : TalrovelPlugin
    {
        private readonly AbwasserBootStrapperService _abwasserBootStrapperService;
        private readonly IMaterialRepository _materialRepository;
        private readonly IFactory<IAbwasserAuslegungsOptionenController> _auslegungsOptionenControllerFactory;


        /// <summary>
        /// The name and the description passed to the base are the same string, and the third base
        /// argument is null.
        /// </summary>
        public AbwasserPlugin(AbwasserBootStrapperService abwasserBootStrapperService, IMaterialRepository materialRepository, IFactory<IAbwasserAuslegungsOptionenController> auslegungsOptionenControllerFactory ) : base("Abwasserplugin", "Abwasserplugin", null)
        {
            _abwasserBootStrapperService = abwasserBootStrapperService;
            _materialRepository = materialRepository;
            _auslegungsOptionenControllerFactory = auslegungsOptionenControllerFactory;
        }

        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            // The trade object is registered under its own Id as the name, so other code can
            // resolve it by that Id.
            unityContainer.RegisterInstance<IGewerk>(AbwasserGewerk.Gewerk.Id, AbwasserGewerk.Gewerk);
            _abwasserBootStrapperService.RegisterGlobalServices(unityContainer);

            // A method group is passed rather than the options themselves, so the value is read
            // when the callback runs, not now.
            AbwasserUI.Init(_materialRepository, GetAbwasserTeilstreckenOptions);
            // Each registration maps an editor view model to a viewer that shows it in its
            // matching dialog type.
            unityContainer.RegisterType<IDialogViewer<GleichzeitigkeitsEditorViewModel>, DialogViewer<GleichzeitigkeitsEditorViewModel, GleichzeitigkeitsEditorDialog>>();
            unityContainer.RegisterType<IDialogViewer<AbflussbeiwertEditorViewModel>, DialogViewer<AbflussbeiwertEditorViewModel, AbflussbeiwertEditorDialog>>();
        }

        private Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable.AbwasserTeilstreckenOptions GetAbwasserTeilstreckenOptions()
        {
            // Calls Create on the factory every time and follows BerechnungOptions, then
            // DimensioningOptions, to the pipe-section options.
            return _auslegungsOptionenControllerFactory.Create().BerechnungOptions.DimensioningOptions.AbwasserTeilstreckenOptions;
        }
    }
}
