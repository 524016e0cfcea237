// Stand-in for Telerik UI for WPF, Telerik.Windows.Controls.Docking.dll: a docked pane and its pane group.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
	public partial class RadPane : HeaderedContentControl
	{
		public RadPaneGroup PaneGroup { get; set; }

		public bool IsSelected { get; set; }
	}

	public partial class RadPaneGroup : TabControl
	{
	}
}
