// Stand-in for the application engine Talrovel.Studio.Engine: namespace the simulation plug-in (039) imports.
namespace Talrovel.Studio.Engine.Utils
{
	internal static class SimulationNamespaceAnchor
	{
	}
}
