// Stand-in for the kernel's drinking-water property-grid view models (Talrovel.Core.Hydraulic.UI.Trinkwasser): the
// editor bases the drinking-water label models (005) build on.
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile
{
	/// <summary>The editor of a drinking-water component in the property grid.</summary>
	public partial class TrinkwasserBauteilEditorViewModel
	{
		private IRohrnetzBauteil _model;

		public IRohrnetzBauteil Model
		{
			get => _model;
			set
			{
				_model = value;
				OnSetModel();
			}
		}

		public RohrnetzBauteil RohrnetzBauteil => _model as RohrnetzBauteil;

		public Talrovel.Core.Products.IProductData ProductData { get; set; }

		protected virtual void OnSetModel()
		{
		}

		/// <summary>The section the component lies on (the kernel looks it up in the last result).</summary>
		protected Teilstrecke TryGetTeilstreckeVonBauteil(IRohrnetzBauteil bauteil) => null;

		protected Teilstrecke TryGetTeilstreckeVonEinbauteil(IRohrnetzBauteil einbauteil) => null;
	}

	public partial class ApparatEditorViewModel : TrinkwasserBauteilEditorViewModel
	{
		public Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Apparate.Apparat Apparat => Model as Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Apparate.Apparat;
	}

	public partial class GenericEinzelVerbraucherEditorViewModel<T> : TrinkwasserBauteilEditorViewModel { }
	public partial class HausanschlussGruppeEditorViewModel : TrinkwasserBauteilEditorViewModel { }
	public partial class MischVerbraucherEditorViewModel : TrinkwasserBauteilEditorViewModel { }
	public partial class RückflussverhindererEditorViewModel : TrinkwasserBauteilEditorViewModel { }

	public partial class StartBauteilPwEditorViewModel : TrinkwasserBauteilEditorViewModel
	{
		/// <summary>The minimum supply pressure of the options, when the component sets none.</summary>
		public System.Func<Talrovel.Common.Domaintypes.Thermodynamik.Druck?> MindestVersorgungsDruckGetter { get; set; } = () => null;
	}

	public partial class StrömungsteilerEditorViewModel : TrinkwasserBauteilEditorViewModel { }
	public partial class ThermoBoxEditorViewModel : TrinkwasserBauteilEditorViewModel { }
	public partial class ThermoStationEditorViewModel : TrinkwasserBauteilEditorViewModel { }
	public partial class ThermoStationMitZirkulationEditorViewModel : TrinkwasserBauteilEditorViewModel { }

	public partial class TrinkwasserErwärmerEditorViewModel : TrinkwasserBauteilEditorViewModel
	{
		public Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh.TrinkwasserErwärmer TrinkwasserErwärmer => Model as Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh.TrinkwasserErwärmer;
	}

	public partial class DurchlaufTrinkwasserErwärmerMitSchaltDruckEditorViewModel : TrinkwasserErwärmerEditorViewModel { }
	public partial class DurchlaufTrinkwasserErwärmerMitKvsWertEditorViewModel : TrinkwasserErwärmerEditorViewModel { }
	public partial class SpeicherTrinkwasserErwärmerEditorViewModel : TrinkwasserBauteilEditorViewModel { }
	public partial class SpeicherTrinkwasserErwärmerMitZirkulationEditorViewModel : TrinkwasserBauteilEditorViewModel { }
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Contracts { internal static class BeschriftungNamespaceAnchor { } }
