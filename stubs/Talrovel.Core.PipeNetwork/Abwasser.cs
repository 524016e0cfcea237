// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork: what the waste-water capture rules (023) call:
// the connections ending at a node, connecting a connection to another node and cutting it off, joining the nodes of
// two media at a connector, the pipe's ends and direction.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.PipeNetwork.Model
{
	public partial class NetworkNode
	{
		[System.NonSerialized] internal PipeNetworkBase Network;

		/// <summary>The connections of the network's components that end at the node.</summary>
		public IEnumerable<Anschluss> Anschlüsse => Network?.Bauteile.SelectMany(b => b.Anschlüsse).Where(a => a.Node == this).ToArray() ?? new Anschluss[0];
	}

	public static partial class PipeNetworkExtensions
	{
		/// <summary>Joins a node of the one medium and a node of the other at the position (within 1 mm): the connections of the second move to the first.</summary>
		public static bool TryConnectMediaNodesAtPosition(this IMutablePipeNetwork network, Point3D position, Medium medium1, Medium medium2)
		{
			bool Bei(NetworkNode n) => Math.Abs(n.Position.X - position.X) < 0.001 && Math.Abs(n.Position.Y - position.Y) < 0.001 && Math.Abs(n.Position.Z - position.Z) < 0.001;
			var node1 = network.Nodes.FirstOrDefault(n => n.Medium == medium1 && Bei(n));
			var node2 = network.Nodes.FirstOrDefault(n => n.Medium == medium2 && Bei(n));
			if (node1 == null || node2 == null)
			{
				return false;
			}
			foreach (var anschluss in node2.Anschlüsse.ToArray())
			{
				anschluss.ConnectTo(node1);
			}
			network.DeleteUnusedNodes();
			return true;
		}
	}
}

namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public partial class Anschluss
	{
		public void Disconnect() => Node = null;

		public void ConnectTo(NetworkNode node) => Node = node;
	}

	public partial class RohrnetzBauteil
	{
		/// <summary>The component a part belongs to (the component itself for a component).</summary>
		public IRohrnetzBauteil HauptBauteil => GetHauptBauteil();
	}
}

namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public partial class PipeSegment
	{
		public Anschluss Anschluss1 => Anschlüsse.Count > 0 ? Anschlüsse[0] : null;

		public Anschluss Anschluss2 => Anschlüsse.Count > 1 ? Anschlüsse[1] : null;

		/// <summary>Runs along the height (Z) of the model.</summary>
		public bool IsVertical => Anschluss1?.Node != null && Anschluss2?.Node != null
			&& Math.Abs(Anschluss1.Node.Position.X - Anschluss2.Node.Position.X) < 1e-6 && Math.Abs(Anschluss1.Node.Position.Y - Anschluss2.Node.Position.Y) < 1e-6;

		/// <summary>Runs at one height of the model.</summary>
		public bool IsHorizontal => Anschluss1?.Node != null && Anschluss2?.Node != null
			&& Math.Abs(Anschluss1.Node.Position.Z - Anschluss2.Node.Position.Z) < 1e-6;
	}
}
