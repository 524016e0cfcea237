// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork: what the converter part (035) calls: the
// product fixed in a component's attributes and components that carry their own medium.
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;

namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public partial class BauteilMerkmale
	{
		public DatanormLink FestgelegterDatanormLink { get; set; }

		public string FestgelegteProduktfolgeId { get; set; }
	}

	/// <summary>A component whose medium is its own (not its connections').</summary>
	public partial interface IMediumBauteil
	{
		Medium Medium { get; set; }
	}
}
