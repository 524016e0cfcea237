using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Studio.Engine.PluginModel;
using Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.Nutzungseinheiten;
using Talrovel.Studio.Trinkwasser.Views.Dialoge;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Trinkwasser.Views
{
	/// <summary>
	/// Plugin entry point: registers the drinking-water trade and its global services with the
	/// application container; the bootstrapper then sets up every drawing that is opened.
	/// </summary>
	public class TrinkwasserViewsPlugin : TalrovelPlugin
	{
		private readonly TrinkwasserBootStrapperService _trinkwasserBootStrapperService;

		public TrinkwasserViewsPlugin(TrinkwasserBootStrapperService trinkwasserBootStrapperService)
			: base("Trinkwasserplugin", "Trinkwasserplugin", null)
		{
			_trinkwasserBootStrapperService = trinkwasserBootStrapperService;
		}

		public override void RegisterGlobalServices(IUnityContainer unityContainer)
		{
			// Registered by the trade's Id as its name, so several trades can be registered side
			// by side under IGewerk.
			unityContainer.RegisterInstance<IGewerk>(TrinkwasserGewerk.Gewerk.Id, TrinkwasserGewerk.Gewerk);
			_trinkwasserBootStrapperService.RegisterGlobalServices(unityContainer);
			unityContainer.RegisterType<INutzungseinheitenDialog, NutzungseinheitenDialog>();
		}
	}
}
