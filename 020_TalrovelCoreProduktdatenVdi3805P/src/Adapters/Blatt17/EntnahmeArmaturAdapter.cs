/*
 * Adapts a draw-off fitting to IEntnahmeArmatur by combining its type-B subrecord with extension
 * data found by article number. It supplies flow rates and minimum flow pressure, throwing
 * InvalidProductDataException when they are absent. It also provides lazily cached inlet and
 * outlet connections, where "E" marks the inlet and "A" the outlet, and the list of control ids.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDIErweiterungen.Model.Blatt17;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    public class EntnahmeArmaturAdapter : ArmaturAdapterBase, IEntnahmeArmatur
    {
        private readonly Blatt17ErweiterungsDaten _erweiterungsDaten;
        private IGeometrieAnschlussDaten _eingang;
        private IGeometrieAnschlussDaten _ausgang;

        public EntnahmeArmaturAdapter(DatanormLink datanormLink,
            VentilGrunddaten bauteildaten,
            string hersteller,
            Blatt17ErweiterungsDaten erweiterungsDaten)
            : base(datanormLink, bauteildaten, hersteller)
        {
            _erweiterungsDaten = erweiterungsDaten;
            // More than one B record throws here. With none, TypDatenB stays null and the flow and
            // pressure properties throw later.
            TypDatenB = bauteildaten.SubRecords.OfType<TypspezifischeDatenB>().SingleOrDefault();
        }

        private Volumenstrom? Durchfluss
        {
            get
            {
                var value = TypDatenB?.Berechnungsdurchfluss;
                // Berechnungsdurchfluss is read as litres per minute, so 12 becomes 12 l/min.
                return value.HasValue ? Volumenstrom.FromLtrProMin(value.Value) : (Volumenstrom?)null ;
            }
        }
        protected virtual TypspezifischeDatenB TypDatenB { get; }

        public Volumenstrom PwcVolumenstrom
        {
            get
            {
                if (!Durchfluss.HasValue)
                    throw new InvalidProductDataException(DitaText.KeinVolumenstromFuerBauteilHinterlegt(ToString()));

                return Durchfluss.Value;
            }
        }

        public Volumenstrom PwhVolumenstrom
        {
            get
            {
                // A VrPwh from the extension entry takes precedence; otherwise this falls back to
                // the same Durchfluss as PwcVolumenstrom. Two extension entries for one article
                // throw InvalidOperationException.
                var result = _erweiterungsDaten?.EntnahmeArmaturErweiterungen?.SingleOrDefault(a => a.ArtikelNummer == DatanormLink.ArtikelId);
                if (result != null)
                {
                    if (result.VrPwh != null)
                        return result.VrPwh.Value;
                }

                if (!Durchfluss.HasValue)
                    throw new InvalidProductDataException(DitaText.KeinVolumenstromFuerBauteilHinterlegt(ToString()));

                return Durchfluss.Value;
            }
        }

        public Druck MindestFliessdruck
        {
            get
            {
                // A missing B record and a missing value both leave result null and lead to the
                // exception.
                var result = TypDatenB?.Mindestfließdruck.HasValue == true
                    ? Druck.FromBar(TypDatenB.Mindestfließdruck.Value)
                    : (Druck?) null;

                if (!result.HasValue)
                    throw new InvalidProductDataException(DitaText.KeinFliessdruckFuerBauteilHinterlegt(ToString()));

                return result.Value;
            }
        }

        /// <summary>
        /// An inlet is required: First throws InvalidOperationException when no "E" connection
        /// exists.
        /// </summary>
        public IGeometrieAnschlussDaten Eingang =>
            _eingang ?? (_eingang = new ArmaturenGeometrieAnschlussDatenAdapter(GetAnschlüsse().First(a => a.Anschlussfunktion == "E")));

        /// <summary>
        /// The outlet is optional; a null result is not cached, so the lookup repeats on each
        /// access.
        /// </summary>
        public IGeometrieAnschlussDaten Ausgang => _ausgang ?? (_ausgang = CreateAusgang());

        public IEnumerable<string> AvailableReglungsIds
        {
            get
            {
                if (_availableReglungsIds == null)
                {
                    // The empty default is stored first, so a missing extension entry gives an
                    // empty sequence and the lookup runs only once.
                    _availableReglungsIds = Enumerable.Empty<string>();
                    var regelungsIds = _erweiterungsDaten?.EntnahmeArmaturErweiterungen?.SingleOrDefault(a => a.ArtikelNummer == DatanormLink.ArtikelId)?.AvailableRegelungsIds;
                    if (regelungsIds != null)
                        _availableReglungsIds = regelungsIds;
                }

                return _availableReglungsIds;
            }
        }
        private IEnumerable<string> _availableReglungsIds;

        private IGeometrieAnschlussDaten CreateAusgang()
        {
            var anschluss = GetAnschlüsse().FirstOrDefault(a => a.Anschlussfunktion == "A");
            return anschluss == null ? null : new ArmaturenGeometrieAnschlussDatenAdapter(anschluss);
        }
    }
}
