/*
 * Plugin entry point for heating: its RegisterGlobalServices registers the heating Gewerk as a
 * named IGewerk, lets HeizungBootStrapperService make its global registrations in the same
 * container, and then initializes HeizungsUI with the material repository.
 */
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.UI.Heizung.Views;
using Talrovel.Core.Material.Contracts;
using Talrovel.Studio.Engine.PluginModel;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Heizung.Views
{
	public class HeizungViewsPlugin : TalrovelPlugin
	{
		private readonly HeizungBootStrapperService _heizungBootStrapperService;
		private readonly IMaterialRepository _materialRepository;

		public HeizungViewsPlugin(HeizungBootStrapperService heizungBootStrapperService, IMaterialRepository materialRepository)
			: base("Heizungsplugin", "Heizungsplugin", null)
		{
			_heizungBootStrapperService = heizungBootStrapperService;
			_materialRepository = materialRepository;
		}

		public override void RegisterGlobalServices(IUnityContainer unityContainer)
		{
			// The registration name is the Gewerk's Id, so this IGewerk is resolved by that name.
			unityContainer.RegisterInstance<IGewerk>(Talrovel.Core.Hydraulic.Heizung.HeizungsGewerk.Gewerk.Id,
				Talrovel.Core.Hydraulic.Heizung.HeizungsGewerk.Gewerk);
			_heizungBootStrapperService.RegisterGlobalServices(unityContainer);
			HeizungsUI.Init(_materialRepository);
		}
	}
}
