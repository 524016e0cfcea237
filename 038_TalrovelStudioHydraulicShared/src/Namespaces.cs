// Namespaces of this assembly that other parts import but whose types they do not use (yet).
namespace Talrovel.Studio.Hydraulic.Shared.States.Events
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Studio.Hydraulic.Shared.Messages
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Studio.Hydraulic.Shared.Interfaces
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Studio.Hydraulic.Shared.Hydrauliken
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Studio.Hydraulic.Shared.ViewModels.Bauteile
{
	internal static class NamespaceAnchor
	{
	}
}
