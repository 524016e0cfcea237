// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork: what the network explorer (032) reads of a
// node (the parts connected at it) and of a part (the component it belongs to).
using System.Collections.Generic;

namespace Talrovel.Core.PipeNetwork.Model
{
	using Talrovel.Core.PipeNetwork.Model.Bauteile;

	public partial class NetworkNode
	{
		/// <summary>The parts connected at the node.</summary>
		public List<IRohrnetzBauteil> AngeschlosseneEinbauteile { get; } = new List<IRohrnetzBauteil>();
	}
}

namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public static partial class RohrnetzBauteilAlleGewerkeExtensions
	{
		extension(IRohrnetzBauteil bauteil)
		{
			/// <summary>The component a part belongs to (null for a component of its own).</summary>
			public IRohrnetzBauteil ParentBauteil => ReferenceEquals(bauteil.HauptBauteil, bauteil) ? null : bauteil.HauptBauteil;
		}
	}
}
