// Stand-in for the pipe-network model Talrovel.Core.PipeNetwork: the marker of what the labelling (006) can label. Its
// users import only Talrovel.Core.PipeNetwork.Model.Bauteile (and the kernel's section namespace), so it is declared
// here; components implement it, and so do the kernel's sections.
namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	/// <summary>An object of the calculated network that can be labelled (a section or a component).</summary>
	public partial interface IBeschriftbar
	{
	}

	public partial interface IRohrnetzBauteil : IBeschriftbar
	{
	}
}

namespace Talrovel.Core.PipeNetwork.Model.Enumerators
{
	internal static class BeschriftungNamespaceAnchor
	{
	}
}
