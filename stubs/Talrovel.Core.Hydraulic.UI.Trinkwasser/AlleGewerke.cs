// Stand-in for the drinking-water UI of the hydraulic kernel: namespaces the all-trades plug-in (032) imports.
namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.Views.Services { internal static class AlleGewerkeNamespaceAnchor { } }
