// Stand-in for the maker's component library Talrovel.Core.BauteilLibrary: what the product-sequence editor (052)
// asks of a component: whether it keeps one product-sequence group per trade; namespaces it imports.
namespace Talrovel.Core.BauteilLibrary.Contracts
{
	public partial interface IComponent
	{
		ComponentProductInformation ComponentProductInformation { get; }
	}

	public partial class ComponentProductInformation
	{
		public bool HatProduktfolgenGruppeProGewerk { get; set; }
	}
}

namespace Talrovel.Core.BauteilLibrary.Trinkwasser { internal static class ProduktFolgenEditorNamespaceAnchor { } }
namespace Talrovel.Core.BauteilLibrary.Model.Bauteile.Trinkwasser { internal static class ProduktFolgenEditorNamespaceAnchor { } }
