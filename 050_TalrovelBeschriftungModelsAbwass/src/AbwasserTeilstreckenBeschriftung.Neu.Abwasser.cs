/*
 * Exposes the wastewater design results of one pipe section as named, formatted display properties
 * for labeling. The constructor takes the section options from the design-options controller once
 * and builds three rule objects over that same options object. Each property is computed on every
 * read, with no caching: it pulls values either from the section's design-case wastewater data or
 * from one of the rules. Attributes on each property supply the display name and unit format, and
 * most properties are marked as result properties.
 */
using System.ComponentModel.DataAnnotations;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.WPF.Attributes;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Abwasser.Ergebnisse;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Products;
using Talrovel.Material.TechnicalData;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Teilstrecke = Talrovel.Core.Hydraulic.Teilstrecken.Teilstrecke;

namespace Talrovel.Beschriftung.Models.Abwasser
{
    /// <summary>
    /// Registered for both the general and the wastewater section type.
    /// </summary>
    [BeschriftungsModel(typeof(Teilstrecke))]
    [BeschriftungsModel(typeof(AbwasserTeilstrecke))]
    public class AbwasserTeilstreckenBeschriftung : TeilstreckenBeschriftung
    {
        private readonly SollFüllungsGradOptionErmittlungsRegel _sollFüllungsGradErmittlungsRegel;

        private readonly TeilstreckenGefälleOptionErmittlungsRegel _teilstreckenGefälleErmittlungsRegel;

        private readonly MindestFließgeschwindigkeitsOptionErmittlungsRegel _mindestFließgeschwindigkeitsErmittlungsRegel;

        /// <summary>
        /// Assigned only in the constructor. The three rules and Höhenunterschied all work from
        /// this same options object, so they agree on settings.
        /// </summary>
        private AbwasserTeilstreckenOptions _options;

        /// <summary>
        /// Hides the base property with an explicit cast, so the section held by the base class
        /// must be an AbwasserTeilstrecke. Every property below reads the section through this
        /// cast.
        /// </summary>
        protected new AbwasserTeilstrecke Teilstrecke => (AbwasserTeilstrecke)base.Teilstrecke;

        public AbwasserTeilstreckenBeschriftung(IProductData productData,
            IBerechnungsController berechnungsController,
            IAbwasserAuslegungsOptionenController auslegungsOptionenController) : base(productData, berechnungsController)
        {
            // Reaches the section options through BerechnungOptions, then DimensioningOptions.
            // This must run before the rules are built, because each rule receives _options.
            _options =  auslegungsOptionenController.BerechnungOptions.DimensioningOptions.AbwasserTeilstreckenOptions;
            
            _teilstreckenGefälleErmittlungsRegel = new TeilstreckenGefälleOptionErmittlungsRegel(_options);
            _sollFüllungsGradErmittlungsRegel = new SollFüllungsGradOptionErmittlungsRegel(_options);
            _mindestFließgeschwindigkeitsErmittlungsRegel = new MindestFließgeschwindigkeitsOptionErmittlungsRegel(
                _options);
        }

        /// <summary>
        /// The rule returns null when it cannot determine a permitted fill ratio. The second
        /// argument is passed as null.
        /// </summary>
        [Display(Name = "Zul. Füllungsgrad")]
        [PropertyFormat(FormatStringMitEinheit = "{0:W2}")]
        [IstErgebnisProperty]
        public Verhältnis? SollFüllungsgrad =>
            _sollFüllungsGradErmittlungsRegel.TryGetSollFüllungsGrad(Teilstrecke, null);

        /// <summary>
        /// Computed from the design case's wastewater data together with the section's pipe (Rohr),
        /// so it depends on the pipe currently assigned.
        /// </summary>
        [Display(Name = "Ist-Füllungsgrad")]
        [PropertyFormat(FormatStringMitEinheit = "{0:W2}")]
        [IstErgebnisProperty]
        public Verhältnis? IstFüllungsgrad => Teilstrecke.AuslegungsFall.GetAbwasserDaten().TryGetEffektiverFüllungsGrad(Teilstrecke.Rohr);

        [Display(Name = "Ist-Füllhöhe")]
        [PropertyFormat(FormatStringMitEinheit = "{0:MM1}mm")]
        [IstErgebnisProperty]
        public Länge? IstFüllhöhe => Teilstrecke.AuslegungsFall.GetAbwasserDaten().EffektiveFüllHöhe;

        [Display(Name = "Gefälle")]
        [PropertyFormat(FormatStringMitEinheit = "{0:CM2} cm/m")]
        [IstErgebnisProperty]
        public Verhältnis? Gefälle
        {
            // Shows no value for sections the rule says cannot carry a slope. Otherwise the result
            // of TryGetGefälle, which may itself be null, is returned.
            get
            {
                if (!_teilstreckenGefälleErmittlungsRegel.CanHaveGefälle(Teilstrecke))
                {
                    return null;
                }

                return _teilstreckenGefälleErmittlungsRegel.TryGetGefälle(Teilstrecke, null);
            }
        }

        /// <summary>
        /// Derived from the wastewater data using the shared options. The format shows it in
        /// centimetres with one decimal.
        /// </summary>
        [Display(Name = "Höhenunterschied durch Gefälle")]
        [PropertyFormat(FormatStringMitEinheit = "{0:CM1} cm")]
        [IstErgebnisProperty]
        public Länge? Höhenunterschied => Teilstrecke.AuslegungsFall.GetAbwasserDaten().GetHöhenunterschied(_options);

        /// <summary>
        /// Unlike its neighbours, this property is not marked as a result property.
        /// </summary>
        [Display(Name = "Mindest-Fließgeschwindigkeit")]
        [PropertyFormat(FormatStringMitEinheit = "{0:MS2}m/s")]
        public StrömungsGeschwindigkeit? MindestFließgeschwindigkeit
        {
            // Uses the same guard pattern as Gefälle. If the rule rejects the section, the result
            // is null; otherwise GetMindestFließgeschwindigkeit is called and its value returned
            // as is.
            get
            {
                if (!_mindestFließgeschwindigkeitsErmittlungsRegel.CanHaveMindestFließgeschwindigkeit(Teilstrecke))
                {
                    return null;
                }

                return _mindestFließgeschwindigkeitsErmittlungsRegel.GetMindestFließgeschwindigkeit(Teilstrecke);
            }
        }

        [Display(Name = "Ist-Fließgeschwindigkeit")]
        [PropertyFormat(FormatStringMitEinheit = "{0:MS2}m/s")]
        [IstErgebnisProperty]
        public StrömungsGeschwindigkeit? IstStrömungsGeschwindigkeit =>
            Teilstrecke.AuslegungsFall.GetAbwasserDaten().EffektiveStrömungsGeschwindigkeit;

        /// <summary>
        /// The flow properties from here on are non-nullable and always read a value from the
        /// wastewater data. Qmax is the only flow that may be absent.
        /// </summary>
        [Display(Name = "Gesamter Abfluss Qtot")]
        [PropertyFormat(FormatStringMitEinheit = "{0:LS2}l/s")]
        [IstErgebnisProperty]
        public Volumenstrom GesamtAbwasserAbflussQtot =>
            Teilstrecke.AuslegungsFall.GetAbwasserDaten().GesamtAbwasserAbflussQtot;

        [Display(Name = "Schmutzwasser-Abfluss Qww")]
        [PropertyFormat(FormatStringMitEinheit = "{0:LS2}l/s")]
        [IstErgebnisProperty]
        public Volumenstrom SchmutzwasserAbflussQww =>
            Teilstrecke.AuslegungsFall.GetAbwasserDaten().SchmutzwasserAbflussQww;

        [Display(Name = "Regenwasser-Abfluss Qr")]
        [PropertyFormat(FormatStringMitEinheit = "{0:LS2}l/s")]
        [IstErgebnisProperty]
        public Volumenstrom RegenwasserAbflussQr =>
            Teilstrecke.AuslegungsFall.GetAbwasserDaten().RegenwasserabflussQr;

        [Display(Name = "Dauer-Abfluss Qc")]
        [PropertyFormat(FormatStringMitEinheit = "{0:LS2}l/s")]
        [IstErgebnisProperty]
        public Volumenstrom DauerAbflussQc =>
            Teilstrecke.AuslegungsFall.GetAbwasserDaten().DauerAbflussQc;

        [Display(Name = "Pumpen-Förderstrom Qp")]
        [PropertyFormat(FormatStringMitEinheit = "{0:LS2}l/s")]
        [IstErgebnisProperty]
        public Volumenstrom PumpenFörderstromQp =>
            Teilstrecke.AuslegungsFall.GetAbwasserDaten().PumpenFörderstromQp;

        [Display(Name = "Summe Anschlusswerte")]
        [PropertyFormat(FormatStringMitEinheit = "{0:LS2}l/s")]
        [IstErgebnisProperty]
        public Volumenstrom SummeAnschlusswerte =>
            Teilstrecke.AuslegungsFall.GetAbwasserDaten().SummeAnschlusswerte;

        /// <summary>
        /// Null when the wastewater data holds no permitted maximum. The label then has no value to
        /// format.
        /// </summary>
        [Display(Name = "Zulässiger Abfluss Qmax")]
        [PropertyFormat(FormatStringMitEinheit = "{0:LS2}l/s")]
        [IstErgebnisProperty]
        public Volumenstrom? ZulässigerAbwasserabflussQmax =>
            Teilstrecke.AuslegungsFall.GetAbwasserDaten().ZulässigerAbwasserabflussQmax;

        [Display(Name = "Maximaler Anschlusswert")]
        [PropertyFormat(FormatStringMitEinheit = "{0:LS2}l/s")]
        [IstErgebnisProperty]
        public Volumenstrom MaximalerAnschlussWert =>
            Teilstrecke.AuslegungsFall.GetAbwasserDaten().MaximalerAnschlussWert;

        /// <summary>
        /// Plain counts with no format attribute, read directly from the wastewater data.
        /// </summary>
        [Display(Name = "Anzahl WCs")]
        [IstErgebnisProperty]
        public int AnzahlWCs => Teilstrecke.AuslegungsFall.GetAbwasserDaten().AnzahlWCs;

        [Display(Name = "Anzahl Küchenspülen")]
        [IstErgebnisProperty]
        public int AnzahlKüchenspülen => Teilstrecke.AuslegungsFall.GetAbwasserDaten().AnzahlKüchenspülen;

        /// <summary>
        /// Maps the ventilation flag to one of two fixed German labels. A true IstBelüftet yields
        /// "Belüftet"; anything else yields "Unbelüftet".
        /// </summary>
        [Display(Name = "Belüftungstyp")]
        [IstErgebnisProperty]
        public string BelüftungsTyp =>
            Teilstrecke.AuslegungsFall.GetAbwasserDaten().IstBelüftet ? "Belüftet" : "Unbelüftet";
    }
}
