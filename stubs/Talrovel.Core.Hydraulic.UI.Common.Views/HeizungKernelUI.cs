// Stand-in for the hydraulic kernel's heating and fluid UI libraries (Talrovel.Core.Hydraulic.UI.Heizung.*,
// Talrovel.Core.Hydraulic.UI.Fluid.*), as the heating trade (028, 030, 031) names them: the property-grid editor
// view models the heating editor factory finds by convention, the heating flow-path view model of the result grid.
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;

namespace Talrovel.Core.Hydraulic.UI.Fluid.ViewModels.TeilstreckenBauteile
{
	/// <summary>The component of a fluid section in the property grid.</summary>
	public partial class FluidTeilstreckenBauteilViewModel : BasisPropertyEditorViewModel
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.PropertyGrid.Teilstrecken
{
	/// <summary>A heating section in the property grid.</summary>
	public partial class HeizungsTeilstreckeEditorViewModel : BasisPropertyEditorViewModel
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.FließwegTabelle
{
	/// <summary>A flow path of a heating result in the result grid.</summary>
	public partial class HeizungsFließwegViewModel : FließwegErgebnisViewModel
	{
		public HeizungsFließwegViewModel(ITeilstreckenFolge fließweg) : base(fließweg)
		{
		}

		/// <summary>Fills the section rows of the flow path (the rows are not here: nothing to fill).</summary>
		public void SetTeilstreckenErgebnisViewModels()
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle.Common { internal static class HeizungKernelUINamespaceAnchor { } }
