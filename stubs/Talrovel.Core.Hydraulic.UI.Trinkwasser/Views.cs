// Stand-in for the hydraulic kernel's drinking-water UI library Talrovel.Core.Hydraulic.UI.Trinkwasser: the options
// editor and wizard of the drinking-water options, their pages, the characteristic-curve factory, the result-grid and
// diagram view models the drinking-water views (047) show. The dialogs are plain classes that show nothing.
using System.Collections.Generic;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Fluid.Contracts;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung.Thermisch;
using Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Contracts;
using Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.TeilstreckenTabelle;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.Views.Dialoge.OptionenEditor
{
	/// <summary>The editor of the drinking-water options (no window here: shows nothing and reports no choice).</summary>
	public partial class TrinkwasserOptionenEditorDialog : Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.OptionenEditor.IOptionenEditorDialog
	{
		public bool? ShowDialog() => null;
	}
}

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.Views.Dialoge.Wizards.Options
{
	/// <summary>The wizard that asks for the drinking-water options a calculation needs.</summary>
	public partial class TrinkwasserOptionsWizardDialog : Talrovel.Core.Hydraulic.UI.Common.Contracts.IFehlendeOptionenDialog
	{
		public bool Execute() => false;
	}
}

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.Dialoge.OptionenEditor
{
	/// <summary>A page of the drinking-water options editor.</summary>
	public partial interface ITrinkwasserOptionenPanelViewModel
	{
	}

	/// <summary>The page of the usage types.</summary>
	public partial class NutzungsartenEditorOptionenPanelViewModel : ITrinkwasserOptionenPanelViewModel
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.Kennlinien
{
	public partial class TrinkwasserKennlinienViewModelFactory : Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien.IKennlinienViewModelFactory
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.TeilstreckenTabelle
{
	/// <summary>A section of a draw-off flow path in the result grid.</summary>
	public partial class EntnahmeTeilstreckeErgebnisViewModel : TeilstreckeErgebnisViewModel
	{
		public EntnahmeTeilstreckeErgebnisViewModel(Teilstrecke teilstrecke, TeilstreckenDaten teilstreckenDatenDesBetriebsFalls) : base(teilstrecke)
		{
			TeilstreckenDatenDesBetriebsFalls = teilstreckenDatenDesBetriebsFalls;
		}

		public TeilstreckenDaten TeilstreckenDatenDesBetriebsFalls { get; }
	}
}

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.FließwegTabelle
{
	public partial class EntnahmeFließwegViewModel
	{
		public IEntnahmeFließweg Fließweg { get; set; }
	}

	/// <summary>A draw-off flow path of the result.</summary>
	public partial class EntnahmeFließwegErgebnisViewModel : EntnahmeFließwegViewModel
	{
	}

	/// <summary>A circulation circuit of the result.</summary>
	public partial class ZirkulationsKreisErgebnisViewModel : ZirkulationsKreisViewModel
	{
		public ZirkulationsAnlage ZirkulationsAnlage { get; set; } = new ZirkulationsAnlage();

		public ZirkulationsKreis ZirkulationsKreis { get; set; } = new ZirkulationsKreis();

		public IEnumerable<Teilstrecke> Ringleitungen { get; set; } = new Teilstrecke[0];
	}
}

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.Diagramme
{
	using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.FließwegTabelle;

	/// <summary>The pressure profile of a flow path against the maximum static pressure.</summary>
	public abstract partial class DruckverlaufDiagrammViewModel
	{
		protected DruckverlaufDiagrammViewModel(Druck maximalerRuheDruck)
		{
			MaximalerRuheDruck = maximalerRuheDruck;
		}

		public Druck MaximalerRuheDruck { get; }
	}

	public partial class EntnahmeFließwegDruckverlaufDiagrammViewModel : DruckverlaufDiagrammViewModel
	{
		public EntnahmeFließwegDruckverlaufDiagrammViewModel(EntnahmeFließwegErgebnisViewModel fließweg, Druck maximalerRuheDruck) : base(maximalerRuheDruck)
		{
			Fließweg = fließweg;
		}

		public EntnahmeFließwegErgebnisViewModel Fließweg { get; }
	}

	public partial class ZirkulationsKreisDruckverlaufDiagrammViewModel : DruckverlaufDiagrammViewModel
	{
		public ZirkulationsKreisDruckverlaufDiagrammViewModel(ZirkulationsKreisErgebnisViewModel zirkulationsKreis, Druck maximalerRuheDruck) : base(maximalerRuheDruck)
		{
			ZirkulationsKreis = zirkulationsKreis;
		}

		public ZirkulationsKreisErgebnisViewModel ZirkulationsKreis { get; }
	}

	/// <summary>The draw-off profile after stagnation of a flow path.</summary>
	public partial class ZapfprofilNachStagnationViewModel
	{
		public ZapfprofilNachStagnationViewModel(IEntnahmeFließweg entnahmeFließweg, StagnationBeiTerminierungsbauteilenValidierungsOptionen validierungsOptionen,
			AusstoßzeitErmittlungsService ausstoßzeitErmittlungsService)
		{
			EntnahmeFließweg = entnahmeFließweg;
		}

		public IEntnahmeFließweg EntnahmeFließweg { get; }
	}

	/// <summary>The temperature along a circulation circuit.</summary>
	public partial class ZirkulationsKreisTemperaturVerlaufViewModel
	{
		public ZirkulationsKreisTemperaturVerlaufViewModel(IEnumerable<TrinkwasserTeilstrecke> vorlauf, IEnumerable<TrinkwasserTeilstrecke> rücklauf, Temperatur vorlaufTemperatur,
			TemperaturDifferenz temperaturSpreizung, IInlinerTemperaturverlaufBerechnungRegel inlinerTemperaturverlaufBerechnungRegel, IEnumerable<Teilstrecke> ringleitungen,
			ITrinkwasserAuslegungsOptionenController auslegungsOptionenController, BetriebsFall betriebsFall)
		{
			VorlaufTemperatur = vorlaufTemperatur;
			TemperaturSpreizung = temperaturSpreizung;
		}

		public Temperatur VorlaufTemperatur { get; }

		public TemperaturDifferenz TemperaturSpreizung { get; }
	}

	/// <summary>The temperature of sections during stagnation.</summary>
	public partial class TemperaturVerlaufTeilstreckenBeiStagnationViewModel
	{
		/// <summary>The time shown at the chart's track ball (h:mm).</summary>
		public string Zeit { get; set; }
	}

	/// <summary>A point of a chart series.</summary>
	public partial class DataPointHelper
	{
		public double XValue { get; set; }

		public double YValue { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.Dialoge.OptionenEditor.Auslegung
{
	/// <summary>The page of the pressure-booster options.</summary>
	public partial class DruckerhöhungsOptionenViewModel
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.TeilstreckenBauteile
{
	/// <summary>Makes the view models of the components of drinking-water sections.</summary>
	public partial class TrinkwasserTeilstreckenBauteilViewModelFactory
	{
		public TrinkwasserTeilstreckenBauteilViewModelFactory(Talrovel.Core.Material.Contracts.IMaterialRepository materialRepository)
		{
		}
	}
}
