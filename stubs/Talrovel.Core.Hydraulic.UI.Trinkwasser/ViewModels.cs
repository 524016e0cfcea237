// Stand-in for the hydraulic kernel's drinking-water UI library Talrovel.Core.Hydraulic.UI.Trinkwasser: the result-grid
// view models of the drinking-water flow paths and circulation circuits, and the section editor view model.
using System.Collections.Generic;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Fluid.ViewModels.FließwegTabelle;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.FließwegTabelle
{
	/// <summary>A drinking-water flow path or circuit of the result grid.</summary>
	public partial interface ITrinkwasserFließwegErgebnisViewModel : IFließwegErgebnisViewModel
	{
		void SetTeilstreckenErgebnisViewModels();
	}

	/// <summary>A flow path from the house connection to a draw-off point.</summary>
	public partial class EntnahmeFließwegViewModel : FluidTeilstreckenFolgeViewModel, ITrinkwasserFließwegErgebnisViewModel
	{
		public string FließwegId { get; set; }

		public IEnumerable<IRohrnetzBauteil> Bauteile { get; set; } = new IRohrnetzBauteil[0];

		public Medium Medium { get; set; }

		public void SetTeilstreckenErgebnisViewModels()
		{
		}
	}

	/// <summary>A circulation circuit.</summary>
	public partial class ZirkulationsKreisViewModel : FluidTeilstreckenFolgeViewModel, ITrinkwasserFließwegErgebnisViewModel
	{
		public string FließwegId { get; set; }

		public IEnumerable<IRohrnetzBauteil> Bauteile { get; set; } = new IRohrnetzBauteil[0];

		public BetriebsFall ZirkulationsAnlageBetriebsFall { get; set; }

		public void SetTeilstreckenErgebnisViewModels()
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Teilstrecken
{
	/// <summary>A drinking-water section in the property grid.</summary>
	public partial class TrinkwasserTeilstreckeEditorViewModel
	{
	}
}
