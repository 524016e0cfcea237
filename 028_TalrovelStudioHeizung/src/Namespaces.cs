// Namespaces that this assembly's files import but whose types they do not use.
namespace Talrovel.Studio.Hydraulic.Erfassung.ViewModels.Utilities
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Core.Hydraulic.Services.Contracts.UiService
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Core.Hydraulic.Services.PipeNetworkModel
{
	internal static class NamespaceAnchor
	{
	}
}
