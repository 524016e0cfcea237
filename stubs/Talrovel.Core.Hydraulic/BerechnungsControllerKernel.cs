// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (what the trades' calculation controllers call, see
// 038 Services/BerechnungsController.cs): the calculation service of a trade (section model of a network, design
// result of a section model), the options controller handing out the capture and calculation options, the options
// status and the dialog asking for missing options.
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;

namespace Talrovel.Core.Hydraulic.Services.Auslegung
{
	/// <summary>The calculation kernel of a trade.</summary>
	public partial interface IAuslegungsService<TCapturingOptions, TBerechnungsOptions>
	{
		TeilstreckenModell BerechneTeilstreckenModell(IMutablePipeNetwork network, IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale, TCapturingOptions capturingOptions);

		IAuslegungsErgebnis BerechneAuslegungsErgebnis(TeilstreckenModell teilstreckenModell, TBerechnungsOptions berechnungOptions);
	}
}

namespace Talrovel.Core.Hydraulic.Services.Optionen
{
	/// <summary>Hands out a trade's options in the form capture and calculation read them.</summary>
	public partial interface IAuslegungsOptionenController<TCapturingOptions, TBerechnungsOptions>
	{
		TCapturingOptions CapturingOptions { get; }

		TBerechnungsOptions BerechnungOptions { get; }
	}

	/// <summary>Whether a document's options are complete.</summary>
	public partial interface IOptionenStatusProvider
	{
	}
}

namespace Talrovel.Core.Hydraulic.Services
{
	public partial interface IHydraulicOptionen : Optionen.IOptionenStatusProvider
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Contracts
{
	/// <summary>The dialog that asks for a trade's missing options.</summary>
	public partial interface IFehlendeOptionenDialog
	{
	}
}

namespace Talrovel.Core.Hydraulic.Fließwege
{
	using System.Linq;
	using Talrovel.Core.PipeNetwork.Model.Bauteile;

	/// <summary>The flow paths of a network: one per consumer, the component a flow path ends at.</summary>
	public static partial class FließwegErmittlung
	{
		public static IEnumerable<IRohrnetzBauteil> GetEndBauteile(IPipeNetwork network) => network.Bauteile
			.Where(b => b is Trinkwasser.Bauteile.Einbauteile.Verbraucher.IEinzelVerbraucher || b is Trinkwasser.Bauteile.KomplexeBauteile.IMischVerbraucher
				|| b is Heizung.Bauteile.Verbraucher.Heizflächen.Heizfläche || b is Heizung.Bauteile.Verbraucher.TrinkwasserErwärmerHeizung
				|| b is Abwasser.Bauteile.Einbauteile.EntwässerungsObjekt)
			.ToArray();
	}
}
