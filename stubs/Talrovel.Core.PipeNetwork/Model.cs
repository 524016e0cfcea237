// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork (small working replacement): the network of
// one trade, kept in memory: nodes at positions and components whose connections end at nodes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media.Media3D;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.PipeNetwork.Model
{
	public partial interface IPipeNetwork
	{
		IEnumerable<RohrnetzBauteil> Bauteile { get; }

		IEnumerable<NetworkNode> Nodes { get; }

		bool IsNetworkSourceSchematicDrawing { get; set; }

		NetworkNode GetNode(string nodeId);
	}

	public partial interface IMutablePipeNetwork : IPipeNetwork
	{
		event EventHandler<NetworkEventArgs> BauteilPropertyChanged;

		NetworkNode CreateNode(string nodeId, Point3D position, Medium medium);

		/// <summary>Adds the component; its connections in order end at nodes at the given points (made when missing).</summary>
		void AddObject(RohrnetzBauteil bauteil, params PointWithMedium[] anschlussPunkte);

		/// <summary>Adds the component; its connections in order end at the given nodes (null: open).</summary>
		void AddObject(RohrnetzBauteil bauteil, NetworkNode[] nodes);

		void RemoveBauteil(RohrnetzBauteil bauteil);

		void Clear();

		/// <summary>Takes over the nodes and components of the other network.</summary>
		void CopyFrom(IPipeNetwork network);

		void DeleteUnusedNodes();
	}

	[Serializable]
	public partial class PipeNetworkBase : IMutablePipeNetwork
	{
		private List<RohrnetzBauteil> _bauteile = new List<RohrnetzBauteil>();
		private List<NetworkNode> _nodes = new List<NetworkNode>();

		public IEnumerable<RohrnetzBauteil> Bauteile => _bauteile;

		public IEnumerable<NetworkNode> Nodes => _nodes;

		public bool IsNetworkSourceSchematicDrawing { get; set; }

		[field: NonSerialized]
		public event EventHandler<NetworkEventArgs> BauteilPropertyChanged;

		public NetworkNode GetNode(string nodeId) => _nodes.FirstOrDefault(n => n.NodeId == nodeId);

		public NetworkNode CreateNode(string nodeId, Point3D position, Medium medium)
		{
			var node = new NetworkNode { NodeId = nodeId, Position = position, Medium = medium, Network = this };
			_nodes.Add(node);
			return node;
		}

		public void AddObject(RohrnetzBauteil bauteil, params PointWithMedium[] anschlussPunkte)
		{
			AddObject(bauteil, anschlussPunkte.Select(p => GetOrCreateNode(p)).ToArray());
		}

		public void AddObject(RohrnetzBauteil bauteil, NetworkNode[] nodes)
		{
			var anschlüsse = bauteil.Anschlüsse.ToList();
			while (anschlüsse.Count < nodes.Length)
			{
				var anschluss = new Anschluss { Name = "A" + (anschlüsse.Count + 1).ToString(CultureInfo.InvariantCulture), Einbauteil = bauteil };
				bauteil.Anschlüsse.Add(anschluss);
				anschlüsse.Add(anschluss);
			}
			for (var i = 0; i < nodes.Length; i++)
			{
				anschlüsse[i].Node = nodes[i];
				if (nodes[i] != null && anschlüsse[i].Medium == Medium.Undefined)
				{
					anschlüsse[i].Medium = nodes[i].Medium;
				}
			}
			_bauteile.Add(bauteil);
			bauteil.PropertyChanged += OnBauteilPropertyChanged;
		}

		private NetworkNode GetOrCreateNode(PointWithMedium punkt)
		{
			var nodeId = string.Format(CultureInfo.InvariantCulture, "{0:0.###};{1:0.###};{2:0.###}", punkt.Position.X, punkt.Position.Y, punkt.Position.Z);
			return GetNode(nodeId) ?? CreateNode(nodeId, punkt.Position, punkt.Medium);
		}

		private void OnBauteilPropertyChanged(object sender, EventArgs e)
		{
			BauteilPropertyChanged?.Invoke(this, new NetworkEventArgs { RohrnetzBauteil = (RohrnetzBauteil)sender });
		}

		public void RemoveBauteil(RohrnetzBauteil bauteil)
		{
			bauteil.PropertyChanged -= OnBauteilPropertyChanged;
			_bauteile.Remove(bauteil);
		}

		public void Clear()
		{
			foreach (var bauteil in _bauteile.ToArray())
			{
				RemoveBauteil(bauteil);
			}
			_nodes.Clear();
		}

		public void CopyFrom(IPipeNetwork network)
		{
			Clear();
			IsNetworkSourceSchematicDrawing = network.IsNetworkSourceSchematicDrawing;
			_nodes.AddRange(network.Nodes);
			foreach (var bauteil in network.Bauteile)
			{
				_bauteile.Add(bauteil);
				bauteil.PropertyChanged += OnBauteilPropertyChanged;
			}
		}

		public void DeleteUnusedNodes()
		{
			var used = new HashSet<NetworkNode>(_bauteile.SelectMany(b => b.Anschlüsse).Select(a => a.Node).Where(n => n != null));
			_nodes.RemoveAll(n => !used.Contains(n));
		}
	}

	[Serializable]
	public partial class NetworkNode
	{
		public string NodeId { get; set; }

		public Point3D Position { get; set; }

		public Medium Medium { get; set; }

		public override string ToString() => NodeId;
	}

	public partial class NetworkEventArgs : EventArgs
	{
		public RohrnetzBauteil RohrnetzBauteil { get; set; }
	}
}

namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public enum Anschlusstyp
	{
		Undefiniert,
		Eingang,
		Ausgang
	}

	public partial interface IRohrnetzBauteil
	{
		string ObjectId { get; }

		string BauteilSymbolId { get; }

		string DisplayName { get; }

		BauteilMerkmale Merkmale { get; set; }

		bool IstGeneriertesBauteil { get; }

		IList<Anschluss> Anschlüsse { get; }

		IEnumerable<string> GetCadHandles();
	}

	/// <summary>A component of a network (or a pipe); its connections end at nodes.</summary>
	[Serializable]
	public partial class RohrnetzBauteil : IRohrnetzBauteil
	{
		private BauteilMerkmale _merkmale = new BauteilMerkmale();

		public string Name { get; set; }

		public string DisplayName { get; set; }

		/// <summary>Id of the drawing object (its handle).</summary>
		public string ObjectId { get; set; }

		public string BauteilSymbolId { get; set; }

		/// <summary>The component's id within the network (fixed by the user or made by the capture).</summary>
		public string BauteilId { get; set; }

		/// <summary>The id the capture made for a component without a fixed one.</summary>
		public string BerechneteBauteilId { get; set; }

		public virtual BauteilMerkmale Merkmale
		{
			get => _merkmale;
			set
			{
				_merkmale = value;
				PropertyChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>Made by the program (not drawn).</summary>
		public virtual bool IstGeneriertesBauteil => false;

		public IList<Anschluss> Anschlüsse { get; } = new List<Anschluss>();

		public virtual IEnumerable<string> GetCadHandles() => new[] { ObjectId };

		[field: NonSerialized]
		public event EventHandler PropertyChanged;

		public override string ToString() => DisplayName ?? Name ?? ObjectId;
	}

	/// <summary>A connection of a component.</summary>
	[Serializable]
	public partial class Anschluss
	{
		public string Name { get; set; }

		public Medium Medium { get; set; } = Medium.Undefined;

		public Anschlusstyp Anschlusstyp { get; set; }

		public NetworkNode Node { get; set; }

		public RohrnetzBauteil Einbauteil { get; set; }
	}

	/// <summary>Attributes of a component (stored with it).</summary>
	[Serializable]
	public partial class BauteilMerkmale
	{
		public string FestgelegteBauteilId { get; set; }
	}

	/// <summary>A pipe of the drawing.</summary>
	[Serializable]
	public partial class PipeSegment : RohrnetzBauteil
	{
		public Medium Medium { get; set; }

		public Talrovel.Common.Domaintypes.Geometrie.Länge Länge { get; set; }
	}

	/// <summary>The vertical pipe the capture adds from a connection above the floor of a floor plan.</summary>
	[Serializable]
	public partial class GrundrissOffsetRohr : PipeSegment
	{
		public override bool IstGeneriertesBauteil => true;
	}

	public partial class PointWithMedium
	{
		public PointWithMedium(Point3D position, Medium medium)
		{
			Position = position;
			Medium = medium;
		}

		public Point3D Position { get; }

		public Medium Medium { get; }
	}

	/// <summary>A drawing object that cannot become part of the network.</summary>
	public partial class InvalidDrawingObjectException : Talrovel.Common.Exceptions.TalrovelException
	{
		public InvalidDrawingObjectException(Talrovel.Common.Exceptions.DitaText ditaText, string handle) : this(ditaText, handle, null)
		{
		}

		public InvalidDrawingObjectException(Talrovel.Common.Exceptions.DitaText ditaText, string handle, Exception innerException) : base(ditaText, innerException)
		{
			Handle = handle;
		}

		public string Handle { get; }

		public bool CanDeleteDrawingObject { get; set; } = true;
	}

	/// <summary>The symbol of a drawing object is unknown or has no connections.</summary>
	public partial class SymbolNotFoundException : InvalidDrawingObjectException
	{
		public SymbolNotFoundException(Talrovel.Common.Exceptions.DitaText ditaText, string handle) : base(ditaText, handle)
		{
		}
	}

}

namespace Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions
{
	/// <summary>A component whose attributes cannot be handled.</summary>
	public partial class InvalidBauteilException : Talrovel.Common.Exceptions.TalrovelException
	{
		public InvalidBauteilException(RohrnetzBauteil bauteil, Talrovel.Common.Exceptions.DitaText ditaText, Exception innerException) : base(ditaText, innerException)
		{
			Bauteil = bauteil;
		}

		public RohrnetzBauteil Bauteil { get; }
	}
}
