// Stand-in for the hydraulic kernel's fluid UI library (Talrovel.Core.Hydraulic.UI.Fluid.*) and shared UI
// (Talrovel.Core.Hydraulic.UI.Common.*), as the heating trade (028, 031) names them: the base of the fluid section
// component editor, the check-rule options page.
namespace Talrovel.Core.Hydraulic.UI.Fluid.ViewModels.TeilstreckenBauteile
{
	/// <summary>The component of a fluid section in the property grid.</summary>
	public partial class FluidTeilstreckenBauteilViewModel : Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common.BasisPropertyEditorViewModel
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle.Common { internal static class HeizungKernelUINamespaceAnchor { } }

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.Optionen
{
	/// <summary>A page of the check-rule options.</summary>
	public partial interface IValidierungsOptionenPanelViewModel
	{
	}
}

