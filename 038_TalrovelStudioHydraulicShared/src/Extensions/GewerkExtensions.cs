using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Shared.Extensions
{
	public static class GewerkExtensions
	{
		/// <summary>
		/// Creates the trade's child container of the given (drawing) container and registers it
		/// there as a named IUnityContainer under the trade id, where GetGewerkContainer finds it.
		/// </summary>
		public static IUnityContainer CreateAndRegisterGewerkContainer(this IGewerk gewerk, IUnityContainer unityContainer)
		{
			var gewerkContainer = unityContainer.CreateChildContainer();
			unityContainer.RegisterInstance<IUnityContainer>(gewerk.Id, gewerkContainer);
			return gewerkContainer;
		}
	}
}
