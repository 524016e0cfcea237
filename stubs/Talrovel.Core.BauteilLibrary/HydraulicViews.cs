// Stand-in for the maker's component library Talrovel.Core.BauteilLibrary: namespaces the hydraulic view models (040)
// import.
namespace Talrovel.Core.BauteilLibrary.Definition { internal static class HydraulicViewsNamespaceAnchor { } }
