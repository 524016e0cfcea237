// Stand-in for the hydraulic kernel (Talrovel.Core.Hydraulic): the drinking-water components, results and flow paths
// the drinking-water label models (005) read.
using System;
using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Apparate
{
	public partial class Apparat : RohrnetzBauteil { }
	public partial class ApparatMitKvsWert : Apparat { }
	public partial class ApparatMitSchaltdruckdifferenz : Apparat { }
	public partial class Filter : Apparat { }
	public partial class RohrTrenner : Apparat { }
	public partial class Wasserzähler : Apparat
	{
		public Volumenstrom? NennDurchfluss { get; set; }
		public DruckVerlust? DruckVerlustBeiNennDurchfluss { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher
{
	public partial interface IEinzelVerbraucher
	{
		IRohrnetzBauteil VerbraucherEinbauteil { get; }
	}

	public partial class EinzelVerbraucherPw : RohrnetzBauteil, IEinzelVerbraucher { public IRohrnetzBauteil VerbraucherEinbauteil => this; }
	public partial class EinzelVerbraucherPwc : EinzelVerbraucherPw { }
	public partial class EinzelVerbraucherPwh : EinzelVerbraucherPw { }
	public partial class AuslaufVentilPw : EinzelVerbraucherPw { }
	public partial class AuslaufVentilPwc : EinzelVerbraucherPw { }
	public partial class AuslaufVentilPwh : EinzelVerbraucherPw { }
	public partial class HeizungsFüllArmaturTw : EinzelVerbraucherPw { }
	public partial class WcMitHygieneSpülungPwc : EinzelVerbraucherPw { }
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile
{
	public partial interface IMischVerbraucher
	{
		IRohrnetzBauteil KaltVerbraucherEinbauteil { get; }
		IRohrnetzBauteil WarmVerbraucherEinbauteil { get; }
	}

	public partial class MischVerbraucher : IMischVerbraucher
	{
		public IRohrnetzBauteil KaltVerbraucherEinbauteil { get; set; }
		public IRohrnetzBauteil WarmVerbraucherEinbauteil { get; set; }
	}

	public partial class MischVerbraucherAuslauf : MischVerbraucher { }
	public partial class DoppelAuslaufVentil : MischVerbraucher { }
	public partial class WcMitHygieneSpülung : MischVerbraucher { }
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Strömungsteiler
{
	public partial class Strömungsteiler
	{
		public IRohrnetzBauteil DurchgangsSegment { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Hausanschluss
{
	public partial class HausanschlussGruppe : RohrnetzBauteil { }
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Bedarfswerte { internal static class BeschriftungNamespaceAnchor { } }

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse
{
	/// <summary>A draw-off flow path of cold or hot drinking water.</summary>
	public partial interface IPwcPwhEntnahmeFließweg : Talrovel.Core.Hydraulic.Fließwege.IFließweg
	{
		Medium Medium { get; }
		Länge Länge { get; }
		Länge GetGeodätischeHöhendifferenz();
		DruckVerlust GetGeodätischenDruckverlust();
		Volumen? NichtZirkulierendesPwcPwhVolumen { get; }
		TimeSpan? Austoßzeit { get; }
		AnforderungsstufeNachVdi6003? Komfortklasse { get; }
		Druck? GetRuhedruck();
		Druck? GetFließdruck();
	}

	public enum AnforderungsstufeNachVdi6003 { Stufe1, Stufe2, Stufe3 }
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse
{
	public static partial class TrinkwasserAuslegungsErgebnisBeschriftungExtensions
	{
		/// <summary>The draw-off flow paths ending at the consumer (the kernel's flow paths are not here: none).</summary>
		public static IEnumerable<IPwcPwhEntnahmeFließweg> GetFließwege(this ITrinkwasserAuslegungsErgebnis auslegungsErgebnis, IRohrnetzBauteil verbraucherEinbauteil) => new IPwcPwhEntnahmeFließweg[0];

		/// <summary>The pressure stage of the section (the kernel's pressure stages are not here: none).</summary>
		public static Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Fließwege.IDruckstufe GetDruckstufe(this ITrinkwasserAuslegungsErgebnis auslegungsErgebnis, Talrovel.Core.Hydraulic.Teilstrecken.Teilstrecke teilstrecke) => null;
	}

	/// <summary>The flows of a section as the calculation found them.</summary>
	public partial interface ITeilstreckenVolumenstromDetails
	{
		Volumenstrom SummenVolumenstromAllerVerbraucher { get; }
		Volumenstrom AuslegungsVolumenstrom { get; }
		Volumenstrom VolumenstromAllerDauerVerbraucher { get; }
	}

	/// <summary>The effective heat loss of a section.</summary>
	public partial interface IWärmeVerlustEffektiv
	{
		Leistung? WärmeVerlust { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Ventile
{
	/// <summary>A pressure loss that depends on the nominal width.</summary>
	public partial interface INennweitenAbhängigerDruckverlust
	{
		DruckVerlust BerechneDruckverlust(Volumenstrom volumenstrom);
	}

	public partial class Rückflussverhinderer
	{
		public INennweitenAbhängigerDruckverlust DruckverlustBerechnung { get; set; }
	}

	public partial class KfrVentil : Rückflussverhinderer { }
	public partial class ProbeentnahmeVentil : Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile.VentilMitBerechnetemZetaWert { }
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile
{
	public partial interface IStartBauteil
	{
		StartBauteilMerkmale Merkmale { get; }
	}

	public partial class StartBauteilMerkmale
	{
		public Druck? MindestVersorgungsdruck { get; set; }
	}

	public partial class StartBauteil : RohrnetzBauteil, IStartBauteil
	{
		public StartBauteilMerkmale Merkmale { get; set; } = new StartBauteilMerkmale();
	}

	public partial class StartBauteilPw : StartBauteil { }

}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Fluid
{
	public partial class TrinkwasserMembranAusdehnungsGefäß : Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile.VentilMitBerechnetemZetaWert { }
}
namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Fluid { internal static class BeschriftungNamespaceAnchor { } }
namespace Talrovel.Core.Hydraulic.Fluid.Bedingungen { internal static class BeschriftungNamespaceAnchor { } }
namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Bauteile { internal static class BeschriftungNamespaceAnchor { } }

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh.ThermoStation
{
	public partial class ThermoStation : RohrnetzBauteil
	{
		public IRohrnetzBauteil PwcAusgang { get; set; }
		public IRohrnetzBauteil PwhAusgang { get; set; }
	}

}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh.ThermoBox
{
	public partial class ThermoBox
	{
		public IRohrnetzBauteil PwcEingang { get; set; }
		public IRohrnetzBauteil PwhcEingang { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh
{
	public partial class TrinkwasserErwärmer : RohrnetzBauteil
	{
		public IRohrnetzBauteil PwcEingangsBauteil { get; set; }
		public IRohrnetzBauteil PwhAusgangsBauteil { get; set; }
		public IRohrnetzBauteil PwhcEingangsBauteil { get; set; }
	}

	public partial class DurchlaufTrinkwasserErwärmerMitSchaltDruck : TrinkwasserErwärmer { }
	public partial class DurchlaufTrinkwasserErwärmerMitKvsWert : TrinkwasserErwärmer { }
	public partial class SpeicherTrinkwasserErwärmer : TrinkwasserErwärmer { }
	public partial class SpeicherTrinkwasserErwärmerMitZirkulation : TrinkwasserErwärmer { }
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Ergebnisse
{
	public partial class TrinkwasserTeilstreckenDaten
	{
		public DruckVerlust DruckVerlustAusStrömungsteilern { get; set; }
		public DruckVerlust DruckVerlustAusEinzelwiderständenMitZetaWert { get; set; }
		public DruckVerlust DruckVerlustAusRohrreibung { get; set; }
		public ZetaWert ZetaWert { get; set; }
		public ZetaWert GetZetaWert() => ZetaWert;
		public RWert Rwert { get; set; }
		public StrömungsGeschwindigkeit MittlereFließGeschwindigkeit { get; set; }
		public int? AnzahlAnhängigeWasserwechselVerbraucher { get; set; }
		public Temperatur? EingangsTemperatur { get; set; }
		public Temperatur? AusgangsTemperatur { get; set; }
	}

	public static partial class TeilstreckenDatenExtensions
	{
		public static TrinkwasserTeilstreckenDaten GetTrinkwasserDaten(this Talrovel.Core.Hydraulic.Teilstrecken.AuslegungsFall auslegungsFall) => (TrinkwasserTeilstreckenDaten)auslegungsFall.TeilstreckenDaten;
	}
}

namespace Talrovel.Core.Hydraulic.Fluid.Teilstrecken
{
	/// <summary>The result of a fluid section in a case.</summary>
	public partial class FluidTeilstreckenErgebnis : Talrovel.Core.Hydraulic.Teilstrecken.TeilstreckenDaten
	{
		public Volumenstrom? Volumenstrom { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class Teilstrecke
	{
		public bool IstZirkulierend { get; set; }
	}

	public partial class AuslegungsFall
	{
		public bool TryGetErgebnis<T>(out T ergebnis)
		{
			ergebnis = default;
			return TeilstreckenDaten != null && TeilstreckenDaten.TryGetErgebnis(out ergebnis);
		}
	}
}
