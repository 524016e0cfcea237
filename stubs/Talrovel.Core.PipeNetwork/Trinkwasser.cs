// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork: the name a pipe segment is shown and numbered
// under (the symbol library's names are not here: its symbol id), as the component-id rule of the capture (036) reads
// it for the drinking-water trade (044, 047).
namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public partial class PipeSegment
	{
		public PipeSegment()
		{
			DisplayName = nameof(PipeSegment);
		}
	}
}
