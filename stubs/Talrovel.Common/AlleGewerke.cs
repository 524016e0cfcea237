// Stand-in for the maker's Talrovel.Common: namespaces the all-trades plug-in (032) imports.
namespace Talrovel.Common.Interfaces { internal static class AlleGewerkeNamespaceAnchor { } }
