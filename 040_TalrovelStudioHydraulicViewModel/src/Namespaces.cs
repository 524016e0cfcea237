// Namespaces of this assembly that its files import but whose types they do not use.
namespace Talrovel.Studio.Hydraulic.ViewModels.ErgebnisPanel
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Studio.Hydraulic.ViewModels.Selection.ToolbarInteraction
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Studio.Hydraulic.ViewModels.PipeNetwork
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Studio.Hydraulic.ViewModels.PropertyGrid.Tabs
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Studio.Hydraulic.ViewModels.TeilstreckenErfassungWorkflow.Common
{
	internal static class NamespaceAnchor
	{
	}
}
