// Stand-in for the maker's Talrovel.Common.Printing.UI (outside code): the namespace the parts-list print command
// (042) imports.
namespace Talrovel.Common.Printing.UI
{
	internal static class PartslistNamespaceAnchor
	{
	}
}
