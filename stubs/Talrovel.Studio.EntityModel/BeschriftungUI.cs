// Stand-in for the application engine's entity-model contracts (Talrovel.Studio.EntityModel.Contracts): namespaces the labelling UI (009) imports.
namespace Talrovel.Studio.EntityModel.Contracts { internal static class BeschriftungUINamespaceAnchor { } }
namespace Talrovel.Studio.EntityModel.Contracts.Utilities { internal static class BeschriftungUINamespaceAnchor { } }
