/*
 * Labels a drinking-water pipe section with hydraulic and thermal results for display, registered
 * for both Teilstrecke and TrinkwasserTeilstrecke. Most values come straight from the section's
 * design case. The circulation-related values first check IstZirkulierend and then pick the
 * operating case from the section's medium. The pressure stage is taken from the calculation
 * controller's most recent design result and cached once found. Results that are missing show as
 * null, zero or an empty string, depending on the property.
 */
namespace Talrovel.Beschriftung.Models.Trinkwasser;

using System.ComponentModel.DataAnnotations;
using Core.Hydraulic.Teilstrecken;
using Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Core.Hydraulic.Trinkwasser.Contracts.Fließwege;
using Core.Hydraulic.Trinkwasser.Bauteile.Ergebnisse;
using Core.Hydraulic.Trinkwasser.Bauteile.Teilstrecken;
using Beschriftung.Neu.Services.Attributes;
using Common.Domaintypes;
using Common.Domaintypes.Hydraulik;
using Common.Domaintypes.Thermodynamik;
using Core.Products;
using Studio.Hydraulic.Shared.Contracts;

/// <summary>
/// Zeigt Daten einer Hydraulischen Teilstrecke an.
/// </summary>
[BeschriftungsModel(typeof(Teilstrecke))]
[BeschriftungsModel(typeof(TrinkwasserTeilstrecke))]
public class TrinkwasserTeilstreckenBeschriftung : TeilstreckenBeschriftung
{
    /// <summary>
    /// Kept for the pressure-stage lookup, which runs on demand rather than in the constructor.
    /// </summary>
    private readonly IBerechnungsController _berechnungsController;
    private IDruckstufe _druckstufeVonTeilstrecke;

    public TrinkwasserTeilstreckenBeschriftung(IProductData productData, IBerechnungsController berechnungsController) : base(productData,  berechnungsController)
    {
        _berechnungsController = berechnungsController;
    }

    /// <summary>
    /// The ??= operator caches only a non-null stage. As long as no stage is found, the lookup runs
    /// again on every read.
    /// </summary>
    private IDruckstufe DruckstufeVonTeilstrecke => _druckstufeVonTeilstrecke ??= TryGetDruckstufeVonTeilstrecke();

    /// <summary>
    /// Yields null when there is no last result or when that result is not a drinking-water design
    /// result, and Druckstufe then shows null.
    /// </summary>
    private IDruckstufe TryGetDruckstufeVonTeilstrecke() => (_berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis() as ITrinkwasserAuslegungsErgebnis)?.GetDruckstufe(Teilstrecke);

    [Display(Name = "Druckstufe")]
    public string Druckstufe => DruckstufeVonTeilstrecke?.ToString();

    [Display(Name = "Entnahmevolumenstrom")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    [Common.WPF.Attributes.PropertyFormat(FormatStringMitEinheit = "Vs+Vd={0:LS2}l/s")]
    public Volumenstrom EntnahmeVolumenstrom => Teilstrecke.AuslegungsFall.GetTrinkwasserDaten().Volumenstrom ?? Volumenstrom.Zero;

    /// <summary>
    /// Sections carrying circulating hot or cold water read their circulation case, so a
    /// Zirkulationswarmwasser section uses BetriebsFall.Zirkulation. Every other medium falls back
    /// to the design case.
    /// </summary>
    private BetriebsFall GetZirkulationsBetriebsfall(Teilstrecke teilstrecke) => teilstrecke.Medium is Medium.Zirkulationswarmwasser or Medium.Zirkulationskaltwasser
                                                                                     ? BetriebsFall.Zirkulation
                                                                                     : BetriebsFall.Auslegung;


    [Display(Name = "Zirkulationsvolumenstrom")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    [Common.WPF.Attributes.PropertyFormat(FormatStringMitEinheit = "{0:LH0}l/h")]
    public Volumenstrom? ZirkulationsVolumenstrom
    {
        get
        {
            // Non-circulating sections show nothing here rather than a design-case flow.
            if (!Teilstrecke.IstZirkulierend)
                return null;

            // The ?. operator turns a missing data set for the chosen case into null.
            var teilstreckenDaten = Teilstrecke.GetTeilstreckenDatenDesBetriebsFalls(GetZirkulationsBetriebsfall(Teilstrecke));
            return teilstreckenDaten?.GetTrinkwasserDaten().Volumenstrom;
        }
    }

    [Display(Name = "Zirkulierend")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public string Zirkulierend => Teilstrecke.IstZirkulierend ? "ja" : "nein";


    [Display(Name = "Wärmeverlust")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public Leistung? Wärmeverlust
    {
        get
        {
            if (!Teilstrecke.IstZirkulierend)
                return null;

            // Null when the section has no data for the case or the case holds no effective heat-loss
            // result.
            return Teilstrecke.GetTeilstreckenDatenDesBetriebsFalls(GetZirkulationsBetriebsfall(Teilstrecke))
                              ?.TryGetErgebnis<IWärmeVerlustEffektiv>(out var wärmeVerlust) == true
                       ? wärmeVerlust.WärmeVerlust
                       : null;
        }
    }

    [Display(Name = "Eingangstemperatur")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public Temperatur? EingangsTemperatur
    {
        get
        {
            // Uses the same circulating check and case choice as ZirkulationsVolumenstrom, so both
            // temperatures and the flow always come from one operating case.
            if (!Teilstrecke.IstZirkulierend)
                return null;

            var teilstreckenDaten = Teilstrecke.GetTeilstreckenDatenDesBetriebsFalls(GetZirkulationsBetriebsfall(Teilstrecke));
            return teilstreckenDaten?.GetTrinkwasserDaten().EingangsTemperatur;
        }
    }

    [Display(Name = "Ausgangstemperatur")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public Temperatur? AusgangsTemperatur
    {
        get
        {
            if (!Teilstrecke.IstZirkulierend)
                return null;

            var teilstreckenDaten = Teilstrecke.GetTeilstreckenDatenDesBetriebsFalls(GetZirkulationsBetriebsfall(Teilstrecke));
            return teilstreckenDaten?.GetTrinkwasserDaten().AusgangsTemperatur;
        }
    }

    /// <summary>
    /// This and the following pressure-loss parts read only the design case, whatever the section's
    /// medium.
    /// </summary>
    [Display(Name = "Druckverlust Strömungsteiler")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public DruckVerlust DruckVerlustAusStrömungsteilern => Teilstrecke.AuslegungsFall.GetTrinkwasserDaten().DruckVerlustAusStrömungsteilern;

    [Display(Name = "Druckverlust Apparate")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public DruckVerlust DruckVerlustAusApparaten => Teilstrecke.AuslegungsFall.GetTrinkwasserDaten().DruckVerlustAusApparaten;

    [Display(Name = "Summendurchfluss Summe Vr")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    [Common.WPF.Attributes.PropertyFormat(FormatStringMitEinheit = "Summe Vr={0:LS2}l/s")]
    public Volumenstrom? Summenvolumenstrom =>
        Teilstrecke.AuslegungsFall.TryGetErgebnis(out ITeilstreckenVolumenstromDetails volumenstromErgebnis) ? volumenstromErgebnis.SummenVolumenstromAllerVerbraucher : null;

    [Display(Name = "Spitzendurchfluss Vs")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    [Common.WPF.Attributes.PropertyFormat(FormatStringMitEinheit = "Vs={0:LS2}l/s")]
    public Volumenstrom Spitzenvolumenstrom => Teilstrecke.AuslegungsFall.TryGetErgebnis(out ITeilstreckenVolumenstromDetails volumenstromErgebnis)
                                                   ? volumenstromErgebnis.AuslegungsVolumenstrom - volumenstromErgebnis.VolumenstromAllerDauerVerbraucher
                                                   : Volumenstrom.Zero;

    [Display(Name = "Umgebungstemperatur")]
    public Temperatur? Umgebungstemperatur => Teilstrecke.UmgebungsTemperatur;

    [Display(Name = "Druckverlust Z")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public DruckVerlust DruckVerlustAusEinzelwiderständenMitZetaWert => Teilstrecke.AuslegungsFall.GetTrinkwasserDaten().DruckVerlustAusEinzelwiderständenMitZetaWert;

    [Display(Name = "Druckverlust l*R")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public DruckVerlust DruckverlustAusRohrreibung => Teilstrecke.AuslegungsFall.GetTrinkwasserDaten().DruckVerlustAusRohrreibung;

    [Display(Name = "Druckverlust l*R+Z")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public DruckVerlust DruckverlustAusRohrreibungUndEinzelwiderständenMitZetaWert => DruckverlustAusRohrreibung + DruckVerlustAusEinzelwiderständenMitZetaWert;

    [Display(Name = "Summe aller Zetawerte")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public ZetaWert SummeDerWiderstandsbeiwerte => Teilstrecke.AuslegungsFall.GetTrinkwasserDaten().GetZetaWert();

    [Display(Name = "Gedämmt nach EN 806")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public string Gedämmt => Teilstrecke.Dämmung.DämmstoffBerechnungsArt != DämmstoffBerechnungsArt.KeineDämmung
                                 ? "-TI"
                                 : string.Empty;

    [Display(Name = "Rohrreibungsdruckgefälle R")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    [Common.WPF.Attributes.PropertyFormat(FormatStringMitEinheit = "{0:HPPM2}hPa/m")]
    public RWert Rohrreibungsdruckgefälle => Teilstrecke.AuslegungsFall.GetTrinkwasserDaten().Rwert;

    [Display(Name = "Mittlere Fließgeschwindigkeit")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    [Common.WPF.Attributes.PropertyFormat(FormatStringMitEinheit = "{0:MS2}m/s")]
    public StrömungsGeschwindigkeit Fließgeschwindigkeit => Teilstrecke.AuslegungsFall.GetTrinkwasserDaten().MittlereFließGeschwindigkeit;

    [Display(Name = "Anzahl Objekte natürlicher Wasserwechsel")]
    [Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes.IstErgebnisProperty]
    public string AnzahlAnhängigeWasserwechselVerbraucher => Teilstrecke.AuslegungsFall.GetTrinkwasserDaten().AnzahlAnhängigeWasserwechselVerbraucher?.ToString() ?? string.Empty;
}
