// Stand-in for the maker's Talrovel.Studio.Heizlast: the namespace of its errors, which the persistence part (037)
// imports (none of its types are named there).
namespace Talrovel.Studio.Heizlast.Errors
{
	internal static class PersistenzNamespaceAnchor { }
}
