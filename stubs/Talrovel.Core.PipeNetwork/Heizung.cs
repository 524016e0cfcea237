// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork (small working replacement): changing the
// medium of a node, as the heating library's manifold capture rule (028) calls it.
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
