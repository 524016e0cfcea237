// Stand-in for the maker's Talrovel.Common.Services: namespaces the all-trades plug-in (032) imports.
namespace Talrovel.Common.Services.PlugInServices { internal static class AlleGewerkeNamespaceAnchor { } }
