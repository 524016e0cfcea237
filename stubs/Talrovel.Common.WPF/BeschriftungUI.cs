// Stand-in for the WPF framework library (Talrovel.Common.WPF): namespaces the labelling UI (009) imports.
namespace Talrovel.Common.WPF.SharedCommands { internal static class BeschriftungUINamespaceAnchor { } }
namespace Talrovel.Common.WPF.ViewModels { internal static class BeschriftungUINamespaceAnchor { } }
