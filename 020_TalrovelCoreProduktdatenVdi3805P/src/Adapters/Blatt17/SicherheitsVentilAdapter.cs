/*
 * Adapts a VDI 3805 Blatt 17 valve record to ISicherheitsVentil by reading its optional
 * type-specific record I. It exposes the maximum heat-generator output and the nominal
 * water-heater volume as nullable unit values. It also exposes the connection at index 0 as the
 * only geometry connection. A second class turns a type-specific record E into a
 * characteristic-curve point.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Talrovel.Common;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Geometrie.Kennlinien;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt17.Records;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    public class SicherheitsVentilAdapter : ArmaturAdapterBase, ISicherheitsVentil
    {
        private IGeometrieAnschlussDaten _anschlussDaten;

        /// <summary>
        /// Stays null when the valve record has no TypspezifischeDatenI subrecord; the getters
        /// below then return null instead of throwing.
        /// </summary>
        private TypspezifischeDatenI TypDatenI { get; set; }

        public SicherheitsVentilAdapter(DatanormLink datanormLink, VentilGrunddaten bauteildaten, string hersteller)
            : base(datanormLink, bauteildaten, hersteller)
        {
            // Only the first matching subrecord is used; any further ones are ignored.
            TypDatenI = bauteildaten.SubRecords.OfType<TypspezifischeDatenI>()
                .FirstOrDefault();
        }

        public Leistung? MaximaleHeizleistungWärmeerzeuger
        {
            // The raw value is read as kilowatts, so 25 becomes 25 kW; a missing record or value
            // gives null.
            get { return TypDatenI == null || TypDatenI.MaximaleHeizleistungWärmeerzeuger == null ? null : (Leistung?)Leistung.FromKW(TypDatenI.MaximaleHeizleistungWärmeerzeuger.Value); }
        }

        public Volumen? NennvolumenTrinkwassererwärmer
        {
            get { return TypDatenI == null || TypDatenI.NennvolumenTrinkwassererwärmer == null ? null : (Volumen?)Volumen.FromLtr(TypDatenI.NennvolumenTrinkwassererwärmer.Value); }
        }

        /// <summary>
        /// Wraps connection record 0 from the base class once and caches it, so later reads and
        /// GetGeometrieAnschlussDaten return the same adapter.
        /// </summary>
        public IGeometrieAnschlussDaten AnschlussDaten { get { return _anschlussDaten ?? (_anschlussDaten = new GeometrieAnschlussDatenAdapter(GetAnschlussDaten(0))); } }

        protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
        {
            return new IGeometrieAnschlussDaten[] { AnschlussDaten };
        }
    }

    /// <summary>
    /// Copies the numeric setting, step count and outlet pressure of one type-specific record E
    /// into a characteristic-curve point.
    /// </summary>
    internal class TypSpezifischeDatenEAufKennlinienPunktAdapter : KennlinienPunkt
    {
        public TypSpezifischeDatenEAufKennlinienPunktAdapter(TypspezifischeDatenE typspezifischeDatenE)
        {
            EinstellungNumerisch = typspezifischeDatenE.EinstellungENumerisch;
            EinstellungAlphanumerisch = "";
            SchritteEinstellung = typspezifischeDatenE.ZahlDerSchritteDerEinstellungE;
            Value = typspezifischeDatenE.AusgangsseitigerDruck;
        }
    }
}
