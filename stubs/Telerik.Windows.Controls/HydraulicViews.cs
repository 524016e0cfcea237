// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls): what the hydraulic view models (040) name: the
// property grid, and the namespaces they import.
namespace Telerik.Windows.Controls
{
	/// <summary>Property grid (a plain WPF control here).</summary>
	public partial class RadPropertyGrid : System.Windows.Controls.Control
	{
	}
}

namespace Telerik.Windows.Controls.Data.PropertyGrid { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Telerik.Windows.DragDrop.Behaviors { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Telerik.Windows.Data { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Telerik.Windows.Controls.Legacy.Data { internal static class HydraulicViewsNamespaceAnchor { } }
