/*
 * Registers the labeling UI services, the template selector view model and the perspective types
 * in the given Unity container. It must run before any of these interfaces are resolved from that
 * container.
 */
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Beschriftung.Models.Perspectives;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.UI.ViewModels;
using Talrovel.Beschriftung.UI.ViewModels.Perspectives;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Microsoft.Practices.Unity;
using System.Reflection;

namespace Talrovel.Beschriftung.UI
{
	internal static class BeschriftungsBootStrapperService
	{
		internal static void RegisterUiGewerkServices(IUnityContainer gewerkUnityContainer)
		{
			// ContainerControlledLifetimeManager makes the container hand out one shared instance.
			// The BeschriftungsService and the EntityBeschriftungsEditor registrations below have
			// no lifetime manager, so each resolve builds a new instance.
			gewerkUnityContainer.RegisterType<IBeschriftungsRefreshController, BeschriftungsRefreshController>(new ContainerControlledLifetimeManager());
			gewerkUnityContainer.RegisterType<IBeschriftungsService, BeschriftungsService>();
			gewerkUnityContainer.RegisterType<IEntityBeschriftungsEditor, EntityBeschriftungsEditor>();

			gewerkUnityContainer.RegisterType<IBeschriftungsVorlagenSelectorViewModel, BeschriftungsVorlagenSelectorViewModel>(new ContainerControlledLifetimeManager());

			// Each call passes the assembly of a known perspective type. If both types live in one
			// assembly, that assembly is scanned twice.
			gewerkUnityContainer.RegisterTypesAssignableFrom<Perspective>(new Assembly[] { typeof(BeschriftenNeuPerspective).Assembly });
			gewerkUnityContainer.RegisterTypesAssignableFrom<Perspective>(new Assembly[] { typeof(BeschriftenAltPerspective).Assembly });
		}
	}
}
