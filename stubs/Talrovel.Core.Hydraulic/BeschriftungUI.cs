// Stand-in for the hydraulic calculation kernel (Talrovel.Core.Hydraulic): namespaces the labelling UI (009) imports.
namespace Talrovel.Core.Hydraulic.Beschriftung { internal static class BeschriftungUINamespaceAnchor { } }
