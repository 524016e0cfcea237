// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork: what the hydraulic view models (040, 041)
// call: the main component of a part, components made of parts, the namespaces they import.
namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public partial interface IRohrnetzBauteil
	{
		/// <summary>The component a part belongs to (the component itself for a component).</summary>
		IRohrnetzBauteil HauptBauteil { get; }
	}

	public partial class RohrnetzBauteil
	{
		IRohrnetzBauteil IRohrnetzBauteil.HauptBauteil => GetHauptBauteil();

		protected virtual IRohrnetzBauteil GetHauptBauteil() => this;
	}

	/// <summary>A component made of parts; one of them stands for it.</summary>
	public partial interface IBauteilMitUnterbauteilen : IRohrnetzBauteil
	{
		IRohrnetzBauteil Repräsentant { get; }
	}
}

namespace Talrovel.Core.PipeNetwork.Model.Event { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Core.PipeNetwork.Model.Event.EventArgs { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Core.PipeNetwork.Model.PropertyDictionary { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Core.PipeNetwork.Model.EntityAcessRequest { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Core.PipeNetwork.Model.Einbauteile { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Core.Pipework.Besonderheiten { internal static class HydraulicViewsNamespaceAnchor { } }
