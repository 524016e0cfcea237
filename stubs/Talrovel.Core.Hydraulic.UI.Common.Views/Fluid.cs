// Stand-in for the hydraulic kernel's UI of the fluid trades (Talrovel.Core.Hydraulic.UI.Fluid), as the drinking-water
// trade (044, 047) names it: the section-chain view model of the result grids and the section-component view model.
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Teilstrecken;

namespace Talrovel.Core.Hydraulic.UI.Fluid.ViewModels.FließwegTabelle
{
	/// <summary>A chain of sections of a fluid trade's result (a flow path or a circuit).</summary>
	public abstract partial class FluidTeilstreckenFolgeViewModel
	{
		public IEnumerable<Teilstrecke> Teilstrecken { get; set; } = new Teilstrecke[0];
	}
}

namespace Talrovel.Core.Hydraulic.UI.Fluid.ViewModels.TeilstreckenBauteile
{
	/// <summary>A component of a section of a fluid trade in the property grid.</summary>
	public partial class FluidTeilstreckenBauteilViewModel
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Optionen { internal static class FluidNamespaceAnchor { } }

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.Optionen
{
	/// <summary>A page of the options editor of a trade.</summary>
	public partial interface IHydraulikOptionenEditorPanelViewModel
	{
	}

	/// <summary>A category of the options editor.</summary>
	public partial class Category
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien
{
	/// <summary>Makes the characteristic-curve view models of a trade's components.</summary>
	public partial interface IKennlinienViewModelFactory
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Contracts
{
	/// <summary>The dialog that sets the options of the selected sections.</summary>
	public partial interface IGewerkspezifischerTeilstreckenOptionenEinstellungsDialog
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Fluid.Views.Dialogs
{
	/// <summary>The section-options dialog of the fluid trades.</summary>
	public partial class FluidTeilstreckenOptionenEinstellungsDialog : Talrovel.Core.Hydraulic.UI.Common.Contracts.IGewerkspezifischerTeilstreckenOptionenEinstellungsDialog
	{
	}
}
