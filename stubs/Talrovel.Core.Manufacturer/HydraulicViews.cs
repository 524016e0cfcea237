// Stand-in for the maker's manufacturer data Talrovel.Core.Manufacturer: the file of the document whose manufacturer
// changed (published by ClearNetwork of 041).
namespace Talrovel.Core.Manufacturer.HerstellerAuswahl
{
	internal static class HydraulicViewsNamespaceAnchor
	{
	}
}
