// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork: the network of one trade (nodes and
// components joined at their connections), kept in memory as the capture and persistence parts build it.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.PipeNetwork.Model
{
	public partial interface IPipeNetwork
	{
	}

	public partial interface IMutablePipeNetwork : IPipeNetwork
	{
	}

	public partial class PipeNetworkBase : IMutablePipeNetwork
	{
	}

	public partial class NetworkNode
	{
	}

	public partial class NetworkEventArgs : EventArgs
	{
	}
}

namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public partial interface IRohrnetzBauteil
	{
	}

	public partial class RohrnetzBauteil : IRohrnetzBauteil
	{
	}

	/// <summary>Attributes of a component (stored with it).</summary>
	[Serializable]
	public partial class BauteilMerkmale
	{
	}

	public partial class PointWithMedium
	{
	}

	/// <summary>A drawing object that cannot become part of the network.</summary>
	public partial class InvalidDrawingObjectException : Exception
	{
	}
}
