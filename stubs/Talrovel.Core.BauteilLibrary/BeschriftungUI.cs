// Stand-in for the component library (Talrovel.Core.BauteilLibrary): namespaces the labelling UI (009) imports.
namespace Talrovel.Core.BauteilLibrary.Contracts.CadRepositories { internal static class BeschriftungUINamespaceAnchor { } }
