/*
 * Exposes a heating pipe section's calculated values as display properties for labels. Almost
 * every getter reads the section's heating data through
 * Teilstrecke.AuslegungsFall.GetHeizungsDaten(), or reads a field of the section, each time it is
 * accessed, so nothing is cached. Display names, result markers and format strings with units are
 * attached as attributes. The constructor only forwards its services to TeilstreckenBeschriftung.
 */
using Talrovel.Beschriftung.Models;
using Talrovel.Beschriftung.Models.Interfaces;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.WPF.Attributes;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Heizung.Ergebnisse;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Products;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using System.ComponentModel.DataAnnotations;

namespace Talrovel.Beschriftung.Models.Heizung
{
    /// <summary>
    /// Both the general Teilstrecke type and HeizungsTeilstrecke are mapped to this model, so
    /// ordinary sections get the heating properties too.
    /// </summary>
    [BeschriftungsModel(typeof(Talrovel.Core.Hydraulic.Teilstrecken.Teilstrecke))]
    [BeschriftungsModel(typeof(HeizungsTeilstrecke))]
    public class HeizungsTeilstreckenBeschriftung : TeilstreckenBeschriftung
    {
        public HeizungsTeilstreckenBeschriftung(IProductData productData, IBerechnungsController berechnungsController) : base(productData, berechnungsController)
        {
        }

        [Display(Name = "Massenstrom")]
        [IstErgebnisProperty]
        [PropertyFormat(FormatStringMitEinheit = "{0:KGH1}kg/h")]
        public Massenstrom Massenstrom => Teilstrecke.AuslegungsFall.GetHeizungsDaten().Massenstrom;

        [Display(Name = "Volumenstrom")]
        [IstErgebnisProperty]
        [PropertyFormat(FormatStringMitEinheit = "{0:LH1}l/h")]
        public Volumenstrom Volumenstrom => Teilstrecke.AuslegungsFall.GetHeizungsDaten().Volumenstrom ?? Volumenstrom.Zero;

        [Display(Name = "Umgebungstemperatur")]
        public Talrovel.Common.Domaintypes.Thermodynamik.Temperatur? Umgebungstemperatur => Teilstrecke.UmgebungsTemperatur;

        [Display(Name = "Fluidtemperatur")]
        [IstErgebnisProperty]
        public Talrovel.Common.Domaintypes.Thermodynamik.Temperatur Temperatur => Teilstrecke.FluidTemperatur.Value;

        [Display(Name = "Auslegungstemperatur")]
        [IstErgebnisProperty]
        public Talrovel.Common.Domaintypes.Thermodynamik.Temperatur AuslegungsTemperatur => Teilstrecke.AuslegungsTemperatur.Value;

        [Display(Name = "Druckverlust Z")]
        [IstErgebnisProperty]
        public Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust DruckVerlustAusEinzelwiderständenMitZetaWert => Teilstrecke.AuslegungsFall.GetHeizungsDaten().DruckVerlustAusEinzelwiderständenMitZetaWert;

        [Display(Name = "Druckverlust l*R")]
        [IstErgebnisProperty]
        public Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust DruckverlustAusRohrreibung => Teilstrecke.AuslegungsFall.GetHeizungsDaten().DruckVerlustAusRohrreibung;

        [Display(Name = "Druckverlust l*R+Z")]
        [IstErgebnisProperty]
        public Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust DruckverlustAusRohrreibungUndEinzelwiderständenMitZetaWert => DruckverlustAusRohrreibung + DruckVerlustAusEinzelwiderständenMitZetaWert;

        [Display(Name = "Summe aller Zetawerte")]
        [IstErgebnisProperty]
        public Talrovel.Common.Domaintypes.Hydraulik.ZetaWert SummeDerWiderstandsbeiwerte => Teilstrecke.AuslegungsFall.GetHeizungsDaten().GetZetaWert();

        [Display(Name = "Gedämmt nach EN 806")]
        [IstErgebnisProperty]
        public string Gedämmt
        {
            get
            {
                // Only automatic insulation sizing under the heating standard yields an empty
                // text. Every other calculation mode yields the suffix "-TI".
                if (Teilstrecke.Dämmung.DämmstoffBerechnungsArt == Talrovel.Core.Hydraulic.Teilstrecken.DämmstoffBerechnungsArt.AutomatischNachHeizungsnorm)
                    return "";

                return "-TI";
            }
        }

        [Display(Name = "Rohrreibungsdruckgefälle R")]
        [IstErgebnisProperty]
        [PropertyFormat(FormatStringMitEinheit = "{0:HPPM2}hPa/m")] 
        public RWert Rohrreibungsdruckgefälle => Teilstrecke.AuslegungsFall.GetHeizungsDaten().Rwert;

        [Display(Name = "Mittlere Fließgeschwindigkeit")]
        [IstErgebnisProperty]
        [PropertyFormat(FormatStringMitEinheit = "{0:MS2}m/s")]
        public StrömungsGeschwindigkeit Fließgeschwindigkeit => Teilstrecke.AuslegungsFall.GetHeizungsDaten().MittlereFließGeschwindigkeit;

        [Display(Name = "Leistung")]
        [IstErgebnisProperty]
        public Talrovel.Common.Domaintypes.Leistung Leistung => Teilstrecke.AuslegungsFall.GetHeizungsDaten().Leistung;
    }
}
