// Stand-in for the maker's Talrovel.Common (outside code): namespaces the waste-water views plug-in (026) and the waste-water reports plug-in (025) import.
namespace Talrovel.Common.ProjectData { internal static class AbwasserNamespaceAnchor { } }
namespace Talrovel.Common.UiServices.ViewModels { internal static class AbwasserNamespaceAnchor { } }
namespace Talrovel.Common.UiServices.Services { internal static class AbwasserReportsNamespaceAnchor { } }
