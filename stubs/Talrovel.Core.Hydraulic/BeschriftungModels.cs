// Stand-in for the hydraulic kernel (Talrovel.Core.Hydraulic, its UI extensions): what the label models (002-005, 050) read.
namespace Talrovel.Core.Hydraulic.UI.Common.Extensions
{
	public static partial class DämmungExtensions
	{
		public static string GetDämmungsBeschreibung(Talrovel.Core.Hydraulic.RohrConfiguration.Model.Dämmung dämmung,
			Talrovel.Core.Products.IProduktfolgeProvider produktfolgeProvider, Talrovel.Core.Hydraulic.Teilstrecken.TeilstreckenTyp teilstreckenTyp, bool mitDicke)
			=> dämmung?.ToString();

		public static string GetDescription(this Talrovel.Core.Hydraulic.Teilstrecken.TeilstreckenTyp teilstreckenTyp) => teilstreckenTyp.Name;
	}
}

namespace Talrovel.Core.Hydraulic.RohrConfiguration.Model
{
	public partial class Dämmung
	{
		public Talrovel.Common.Domaintypes.Geometrie.Länge? DämmschichtDicke { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class Teilstrecke
	{
		public Talrovel.Core.Hydraulic.RohrConfiguration.Model.Dämmung Dämmung { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	/// <summary>How the insulation of a section is found.</summary>
	public enum DämmstoffBerechnungsArt
	{
		Keine,
		KeineDämmung,
		ÜberProduktFolge,
		Enstpsrechend_DIN_EN_806_4_A2_Abbildung_1,
		AutomatischNachHeizungsnorm
	}

	public partial class Teilstrecke
	{
		public Talrovel.Core.Hydraulic.Model.AuslegungsGründe AuslegungsGründe { get; set; }

		public Talrovel.Common.Domaintypes.Geometrie.Volumen Inhalt { get; set; }
	}

	public partial class TeilstreckenMerkmale
	{
		public string BauabschnittId { get; set; }
	}

	public partial class Rohr
	{
		public string Produktname { get; set; }
		public Talrovel.Common.Domaintypes.Geometrie.Durchmesser Aussendurchmesser { get; set; }
		public Talrovel.Common.Domaintypes.Geometrie.Durchmesser Innendurchmesser { get; set; }
		public Talrovel.Common.Domaintypes.Geometrie.Länge WanddickeRohr { get; set; }
		public string DaMals { get; set; }
		public Talrovel.Common.Domaintypes.Thermodynamik.Wärmeleitfähigkeit MittlereWärmeleitfähigkeitRohr { get; set; }
		public Talrovel.Common.Domaintypes.Thermodynamik.Wärmeleitfähigkeit? MittlereWärmeleitfähigkeitDämmung { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class Teilstrecke
	{
		public Talrovel.Common.Domaintypes.Thermodynamik.Temperatur? AuslegungsTemperatur { get; set; }
		public Talrovel.Common.Domaintypes.Thermodynamik.Temperatur? FluidTemperatur { get; set; }
		public Talrovel.Common.Domaintypes.Thermodynamik.Temperatur? UmgebungsTemperatur { get; set; }
	}

	public partial class AuslegungsFall
	{
		public Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile.Fließrichtung Fließrichtung { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Fluid.Extensions
{
	/// <summary>The fluid and flow of a section in a case, as the calculation set them.</summary>
	public partial class FluidHydraulikDaten : Talrovel.Core.Hydraulic.Teilstrecken.TeilstreckenDaten
	{
		public Talrovel.Common.Physics.Fluids.Fluid Fluid { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom? Volumenstrom { get; set; }
	}

	public static partial class AuslegungsFallExtensions
	{
		/// <summary>The hydraulic data of the case, null when the section has none.</summary>
		public static FluidHydraulikDaten TryGetHydraulikDaten(this Talrovel.Core.Hydraulic.Teilstrecken.AuslegungsFall auslegungsFall)
			=> auslegungsFall.TeilstreckenDaten as FluidHydraulikDaten;

		/// <summary>The pressure loss of a built-in part in the case (the kernel's calculation is not here).</summary>
		public static Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust BerechneDruckverlust(this Talrovel.Core.Hydraulic.Teilstrecken.AuslegungsFall auslegungsFall,
			Talrovel.Common.Physics.Fluids.Fluid fluid, Talrovel.Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil bauteil) => default;

		public static Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust BerechneDruckverlust(this Talrovel.Core.Hydraulic.Teilstrecken.TeilstreckenDaten teilstreckenDaten,
			Talrovel.Common.Physics.Fluids.Fluid fluid, Talrovel.Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil bauteil) => default;
	}
}

namespace Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile
{
	/// <summary>A valve whose zeta value is calculated from its flow coefficient.</summary>
	public partial class VentilMitBerechnetemZetaWert : Talrovel.Core.PipeNetwork.Model.Bauteile.RohrnetzBauteil
	{
		public object DruckverlustBerechnung { get; set; }

		public Talrovel.Common.Domaintypes.Hydraulik.ZetaWert GetZetaWert(Fließrichtung fließrichtung) => default;

		public Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust BerechneDruckverlust(Talrovel.Common.Physics.Fluids.Fluid fluid,
			Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom volumenstrom, Talrovel.Common.Domaintypes.Thermodynamik.Temperatur temperatur,
			Talrovel.Common.Domaintypes.Geometrie.Durchmesser durchmesser, Fließrichtung fließrichtung) => default;
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.Einbauteile
{
	public partial class HeizungsArmaturMitZetaWert : Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile.VentilMitBerechnetemZetaWert { }
	public partial class KappenVentil : Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile.VentilMitBerechnetemZetaWert { }
	public partial class AbsperrVentilTeilstreckentrennend : Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile.VentilMitBerechnetemZetaWert { }
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.Teilstrecken
{
	public partial class HeizungsTeilstrecke : Talrovel.Core.Hydraulic.Teilstrecken.Teilstrecke { }
}

namespace Talrovel.Core.Hydraulic.Heizung.Ergebnisse
{
	public partial class HeizungsTeilstreckenDaten
	{
		public Talrovel.Common.Domaintypes.Hydraulik.Massenstrom Massenstrom { get; set; }
		public Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust DruckVerlustAusEinzelwiderständenMitZetaWert { get; set; }
		public Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust DruckVerlustAusRohrreibung { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.ZetaWert ZetaWert { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.ZetaWert GetZetaWert() => ZetaWert;
		public Talrovel.Common.Domaintypes.Hydraulik.RWert Rwert { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.StrömungsGeschwindigkeit MittlereFließGeschwindigkeit { get; set; }
		public Talrovel.Common.Domaintypes.Leistung Leistung { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Ergebnisse
{
	/// <summary>The waste-water data of a section in the design case.</summary>
	public partial class AbwasserTeilstreckenDaten : Talrovel.Core.Hydraulic.Teilstrecken.TeilstreckenDaten
	{
		public Talrovel.Common.Domaintypes.Geometrie.Länge? EffektiveFüllHöhe { get; set; }
		public Talrovel.Common.Domaintypes.Verhältnis? EffektiverFüllungsGrad { get; set; }
		public Talrovel.Common.Domaintypes.Verhältnis? TryGetEffektiverFüllungsGrad(Talrovel.Core.Hydraulic.Teilstrecken.Rohr rohr) => EffektiverFüllungsGrad;
		public Talrovel.Common.Domaintypes.Geometrie.Länge? Höhenunterschied { get; set; }
		public Talrovel.Common.Domaintypes.Geometrie.Länge? GetHöhenunterschied(Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable.AbwasserTeilstreckenOptions options) => Höhenunterschied;
		public Talrovel.Common.Domaintypes.Hydraulik.StrömungsGeschwindigkeit? EffektiveStrömungsGeschwindigkeit { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom GesamtAbwasserAbflussQtot { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom SchmutzwasserAbflussQww { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom RegenwasserabflussQr { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom DauerAbflussQc { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom PumpenFörderstromQp { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom SummeAnschlusswerte { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom? ZulässigerAbwasserabflussQmax { get; set; }
		public Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom MaximalerAnschlussWert { get; set; }
		public int AnzahlWCs { get; set; }
		public int AnzahlKüchenspülen { get; set; }
		public bool IstBelüftet { get; set; }
	}

	public static partial class AbwasserErgebnisExtensions
	{
		public static AbwasserTeilstreckenDaten GetAbwasserDaten(this Talrovel.Core.Hydraulic.Teilstrecken.AuslegungsFall auslegungsFall) => (AbwasserTeilstreckenDaten)auslegungsFall.TeilstreckenDaten;
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Optionen
{
	using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Teilstrecken;
	using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;

	/// <summary>Finds the target fill ratio of a waste-water section from the options.</summary>
	public partial class SollFüllungsGradOptionErmittlungsRegel
	{
		public SollFüllungsGradOptionErmittlungsRegel(AbwasserTeilstreckenOptions options) { }
		public Talrovel.Common.Domaintypes.Verhältnis? TryGetSollFüllungsGrad(AbwasserTeilstrecke teilstrecke, object kontext) => null;
	}

	/// <summary>Finds the slope of a waste-water section from the options.</summary>
	public partial class TeilstreckenGefälleOptionErmittlungsRegel
	{
		public TeilstreckenGefälleOptionErmittlungsRegel(AbwasserTeilstreckenOptions options) { }
		public bool CanHaveGefälle(AbwasserTeilstrecke teilstrecke) => false;
		public Talrovel.Common.Domaintypes.Verhältnis? TryGetGefälle(AbwasserTeilstrecke teilstrecke, object kontext) => null;
	}

	/// <summary>Finds the minimum flow velocity of a waste-water section from the options.</summary>
	public partial class MindestFließgeschwindigkeitsOptionErmittlungsRegel
	{
		public MindestFließgeschwindigkeitsOptionErmittlungsRegel(AbwasserTeilstreckenOptions options) { }
		public bool CanHaveMindestFließgeschwindigkeit(AbwasserTeilstrecke teilstrecke) => false;
		public Talrovel.Common.Domaintypes.Hydraulik.StrömungsGeschwindigkeit GetMindestFließgeschwindigkeit(AbwasserTeilstrecke teilstrecke) => default;
	}
}

namespace Talrovel.Core.Hydraulic.Services.GewerkModel
{
	using Talrovel.Core.Hydraulic.Teilstrecken;

	public static partial class BeschriftbarExtensions
	{
		/// <summary>The label type of a labellable object: a section by medium and type, a component by its class.</summary>
		public static string GetBeschriftungsTyp(this Talrovel.Core.PipeNetwork.Model.Bauteile.IBeschriftbar beschriftbar)
			=> beschriftbar is Teilstrecke teilstrecke
				? Teilstrecke.GetBeschriftungsTyp(teilstrecke.Medium, teilstrecke.Merkmale?.TeilstreckenTyp ?? TeilstreckenTyp.Unbekannt)
				: Talrovel.Core.BauteilLibrary.Attributes.BauteilRegistrationAttribute.GetBeschriftungsTyp(beschriftbar.GetType());
	}
}
