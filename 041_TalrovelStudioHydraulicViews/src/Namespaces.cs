// Namespaces of this assembly that its files import but whose types they do not use.
namespace Talrovel.Studio.Hydraulic.Views.Kennlinien
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Studio.Hydraulic.Views.Nennweitenverteilung
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Talrovel.Studio.Hydraulic.Views.EinbautenUndTeilstrecken
{
	internal static class NamespaceAnchor
	{
	}
}
