// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork: the article the design chose for a component
// (shown by the Datanorm panel of 041).
namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public partial interface IRohrnetzBauteil
	{
		Talrovel.Common.Domaintypes.DatanormLink AusgelegterArtikel { get; }
	}

	public partial class RohrnetzBauteil
	{
		public Talrovel.Common.Domaintypes.DatanormLink AusgelegterArtikel { get; set; }
	}
}
