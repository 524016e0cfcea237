// Namespace of this assembly that the simulation views (039) import; their base SimulationView is 039's own.
namespace Talrovel.Studio.Hydraulic.Shared.Views.Simulation
{
	internal static class NamespaceAnchor
	{
	}
}
