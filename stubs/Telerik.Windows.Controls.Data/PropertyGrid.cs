// Stand-in for Telerik UI for WPF, Telerik.Windows.Controls.Data.dll: the property grid.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Data.PropertyGrid")]

namespace Telerik.Windows.Controls
{
	public partial class RadPropertyGrid : Control
	{
	}
}

namespace Telerik.Windows.Controls.Data.PropertyGrid
{
	internal static class NamespaceAnchor
	{
	}
}
