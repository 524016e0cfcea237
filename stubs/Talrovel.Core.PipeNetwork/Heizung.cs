// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork (small working replacement): changing the
// medium of a node, as the heating library's manifold capture rule (028) calls it; the component a part belongs to
// (heating views, 031).
using Talrovel.Common.Domaintypes.Hydraulik;

namespace Talrovel.Core.PipeNetwork.Model
{
	public static partial class PipeNetworkMediumExtensions
	{
		public static void ChangeMediumOfNode(this IMutablePipeNetwork network, NetworkNode node, Medium medium)
		{
			node.Medium = medium;
		}
	}
}

namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public partial class RohrnetzBauteil
	{
		/// <summary>The component this one is a part of (null for a component of its own).</summary>
		public IRohrnetzBauteil ParentBauteil { get; set; }
	}
}
