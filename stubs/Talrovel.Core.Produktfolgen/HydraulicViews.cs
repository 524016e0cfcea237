// Stand-in for the maker's product sequences Talrovel.Core.Produktfolgen: the active product sequence per
// component symbol of a drawing.
namespace Talrovel.Core.Produktfolgen.Contracts
{
	public partial interface IAktiveProduktfolgenRepository
	{
		string GetAktiveProduktFolgeId(string bauteilSymbolId);
	}
}

namespace Talrovel.Core.Produktfolgen
{
	internal static class HydraulicViewsNamespaceAnchor
	{
	}
}
