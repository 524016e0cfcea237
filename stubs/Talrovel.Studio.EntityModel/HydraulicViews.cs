// Stand-in for the application's entity model Talrovel.Studio.EntityModel: namespaces the hydraulic view models (040)
// import.
namespace Talrovel.Studio.EntityModel.ExtensionMethods { internal static class HydraulicViewsNamespaceAnchor { } }
