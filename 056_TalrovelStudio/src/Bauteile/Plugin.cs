/*
 * Sets up the Talrovel.Studio.Bauteile plugin with its image. It resolves one symbol library
 * wrapper, registers that instance in the container, and makes any later request for the component
 * library view model return that wrapper's single model.
 */
using Talrovel.Studio.Bauteile.SymbolLibrary;
using Talrovel.Studio.Engine.PluginModel;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Bauteile
{
    public class Plugin : TalrovelPlugin
    {
        public Plugin() : base("Talrovel.Studio.Bauteile", "Talrovel.Studio.Bauteile für Talrovel Studio", null)
        {
            SetImage("Images/plugin_32.png");
        }

        public override void RegisterGlobalServices(IUnityContainer unityContainer)
        {
            // The wrapper is built by the container from its constructor dependencies. Registering
            // the result afterwards makes every later resolve return this same instance.
            var wrapper = unityContainer.Resolve<SymbolLibraryWrapper>();
            unityContainer.RegisterInstance(wrapper);
            // The factory gives back the wrapper's lazily created view model, so all resolves
            // share one model instead of building new ones.
            unityContainer.RegisterType<Core.BauteilLibrary.UI.ViewModels.BauteilLibraryViewModel>(new InjectionFactory(s => wrapper.SymbolLibraryViewModel));
        }

    }
}
