/*
 * Provides an abstract labelling model that exposes display-annotated, read-only values of one
 * pipe segment for a property grid. These cover identifiers, medium, nominal diameter, pipe and
 * insulation dimensions, thermal conductivities, bend counts and water content. The segment
 * arrives through ZuBeschriftendesBauteil, and every property reads from it, so it must be
 * assigned before any property is read. Product data is used only for the insulation product
 * description. The calculation controller only decides where the nominal diameter comes from.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Utilities;
using Talrovel.Common.WPF.Attributes;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.Extensions;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Products;
using Talrovel.Material.TechnicalData.RohreFormstücke;
using Talrovel.Studio.Hydraulic.Shared.Contracts;

namespace Talrovel.Beschriftung.Models
{
    public abstract class TeilstreckenBeschriftung : IBeschriftungsModel
    {
        private readonly IProductData _productData;
        private readonly IBerechnungsController _berechnungsController;
        /// <summary>
        /// Holds the segment set via ZuBeschriftendesBauteil. Most pipe properties read its Rohr
        /// directly and so expect a pipe to be present. Nennweite and
        /// AussendurchmesserMalWandstärke tolerate a missing pipe.
        /// </summary>
        protected Teilstrecke Teilstrecke;

        protected TeilstreckenBeschriftung(IProductData productData, IBerechnungsController berechnungsController)
        {
            _productData = productData;
            _berechnungsController = berechnungsController;
        }

        #region Generelle Attribute

        [Display(Name = "Teilstreckennummer")]
        [IstErgebnisProperty]
        public int Teilstreckennummer => Teilstrecke.Merkmale.TeilstreckenNummer;

        [Display(Name = "Bauabschnitt")]
        public string Bauabschnitt => Teilstrecke.Merkmale.BauabschnittId;


        [Display(Name = "Medium")]
        public string Layer => Teilstrecke.Medium.GetDescription();


        [Display(Name = "Dimensionierungsgrundlage")]
        public string Dimensionierungsgrundlage => Teilstrecke.AuslegungsGründe.ToString();


        [Display(Name = "Nennweite")]
        [PropertyFormat(FormatStringMitEinheit = "DN{0}")]
        public string Nennweite
        {
            // When the status is Berechnet, the pipe's nominal diameter is used, or null if there
            // is no pipe. Otherwise the fixed nominal diameter from the segment features is used
            // if one is set, and three dashes if not.
            get
            {
                if (_berechnungsController.AuslegungsStatus == AuslegungsStatus.Berechnet) //wenn wir nicht ausgelgt sind, kann es sein, dass noch ein Rohr gesetzt ist. Dann wird eine Nennweite angezeigt und die Benutzer denken, die Berechnung ist bis auf den Schritt der Report Erstellung fertig.
                {
                    var rohr = Teilstrecke.Rohr;
                    return rohr?.Nennweite.ToString();
                }

                if (Teilstrecke.Merkmale.FestgelegteNennweite != null)
                    return Teilstrecke.Merkmale.FestgelegteNennweite.ToString();

                return "---";
            }
        }

        [Display(Name = "Rohrfolge")]
        [IstErgebnisProperty]
        public string Rohrfolge => Teilstrecke.Rohr.Produktname;


        [Display(Name = "Rohr-Außendurchmesser Da")]
        [IstErgebnisProperty]
        [PropertyFormat(FormatStringMitEinheit = "{0:MM1}mm")]
        public Durchmesser Aussendurchmesser => Teilstrecke.Rohr.Aussendurchmesser;


        [Display(Name = "Wandstärke ohne Dämmung s")]
        [IstErgebnisProperty]
        [PropertyFormat(FormatStringMitEinheit = "{0:MM1}mm")]
        public Länge Wandstärke => Teilstrecke.Rohr.WanddickeRohr;


        [Display(Name = "Rohr-Innendurchmesser Di")]
        [IstErgebnisProperty]
        [PropertyFormat(FormatStringMitEinheit = "{0:MM1}mm")]
        public Durchmesser Innendurchmesser => Teilstrecke.Rohr.Innendurchmesser;


        [Display(Name = "Rohr-Außendurchmesser * Wandstärke Da*s")]
        [IstErgebnisProperty]
        public string AussendurchmesserMalWandstärke => Teilstrecke.Rohr?.DaMals;


        [Display(Name = "Dämmschichtdicke Sd")]
        [IstErgebnisProperty]
        [PropertyFormat(FormatStringMitEinheit = "{0:MM0}mm")]
        public Länge DämmschichtDicke => Teilstrecke.Dämmung.DämmschichtDicke ?? Länge.Zero;


        [Display(Name = "Außendurchmesser inkl. Dämmung")]
        [IstErgebnisProperty]
        [PropertyFormat(FormatStringMitEinheit = "{0:MM1}mm")]
        public Länge AußendurchmesserDämmung =>
            (Teilstrecke.Rohr.Aussendurchmesser.Radius + DämmschichtDicke) * 2d;

        [Display(Name = "Länge")]
        public Länge Gesamtlänge =>
            Teilstrecke.Länge;


        [Display(Name = "Dämmung")]
        [IstErgebnisProperty]
        public string Dämmung => Teilstrecke.Dämmung.ToString();


        [Display(Name = "Dämmungs-Produkt")]
        [IstErgebnisProperty]
        public string DämmungsProdukt => DämmungExtensions.GetDämmungsBeschreibung(Teilstrecke.Dämmung,
            _productData.ProduktfolgeProvider, Teilstrecke.Merkmale.TeilstreckenTyp.Value, true);


        [Display(Name = "Lambda Rohr")]
        [IstErgebnisProperty]
        public Wärmeleitfähigkeit LambdaRohr => Teilstrecke.Rohr.MittlereWärmeleitfähigkeitRohr;


        [Display(Name = "Lambda Dämmung")]
        [IstErgebnisProperty]
        public Wärmeleitfähigkeit? LambdaDämmung => Teilstrecke.Rohr.MittlereWärmeleitfähigkeitDämmung;


        [Display(Name = "Teilstreckentyp")]
        public string Teilstreckentyp => Teilstrecke.Merkmale.TeilstreckenTyp?.GetDescription();


        [Display(Name = "Umlenkung 45°")]
        public int Winkel45 => Teilstrecke.Merkmale.AnzahlWinkel45Grad;


        [Display(Name = "Umlenkung 90°")]
        public int Winkel90 => Teilstrecke.Merkmale.AnzahlWinkel90Grad;


        [Display(Name = "Wasserinhalt")]
        [IstErgebnisProperty]
        public Volumen TeilstreckenInhalt => Teilstrecke.Inhalt;

        #endregion

        public object ZuBeschriftendesBauteil
        {
            get => Teilstrecke;
            // The cast means a non-null object of any other type raises InvalidCastException.
            set => Teilstrecke = (Teilstrecke) value;
        }
    }
}
