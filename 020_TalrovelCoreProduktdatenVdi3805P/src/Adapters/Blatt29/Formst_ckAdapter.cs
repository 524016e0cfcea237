/*
 * Wraps the product data of a VDI 3805 Blatt 29 fitting as an IFormstück that also reports its
 * maximum operating temperature. On first use it looks up the article's TGA number record and
 * caches its dimension-related fitting data. The description, the resistance codes, the
 * temperature and the pressure are all read from that one cached record. Connection records are
 * cached beside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Services.Data;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Extensions;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Helper;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Blatt29.Records;
using Talrovel.VDI3805.Services;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29
{
    public class FormstückAdapter : RohrSystemAdapter, IFormstück, IProduktMitMaximalerBetriebsTemperatur
    {
        public FormstückAdapter(Talrovel.Common.Domaintypes.DatanormLink datanormLink, Produktelemetdaten produktElementdaten, string hersteller) : base(datanormLink, produktElementdaten, hersteller)
        {
        }

        /// <summary>
        /// Throws InvalidOperationException when either the TGA number or its fitting data is null,
        /// so callers can rely on a non-null result.
        /// </summary>
        protected static AbmessungsbezogeneFormstückdaten GetAbmessungsbezogeneFormstückdaten(Talrovel.Common.Domaintypes.DatanormLink datanormLink, Produktelemetdaten bauteildaten)
        {
            var result = TgaNumberCalculationService.GetTgaNummer<Blatt29TgaNummer>(bauteildaten, datanormLink.ArtikelId)?.AbmessungsbezogeneFormstückdaten;
            if (result == null)
            {
                throw new InvalidOperationException($"Interner Fehler im VDI-Daten-Provider. Die technischen Daten zum Formstück mit dem DatanormLink {datanormLink} konnten nicht betimmt werden.");
            }
            return result;
        }

        /// <summary>
        /// Computed on first access and reused afterwards. Because the helper throws rather than
        /// returning null, a failed lookup throws again on every access and is never cached.
        /// </summary>
        protected AbmessungsbezogeneFormstückdaten AbmessungsbezogeneFormstückdaten => _abmessungsbezogeneFormstückdaten ??= GetAbmessungsbezogeneFormstückdaten(DatanormLink, Bauteildaten);
        private AbmessungsbezogeneFormstückdaten _abmessungsbezogeneFormstückdaten;

        /// <summary>
        /// Only the deferred OfType query is cached, not its results, so each enumeration filters
        /// SubRecords again.
        /// </summary>
        protected IEnumerable<AbmessungsbezogeneFormstückAnschlussdaten> AbmessungsbezogeneFormstückAnschlussdaten => _abmessungsbezogeneFormstückAnschlussdaten ??=
            AbmessungsbezogeneFormstückdaten.SubRecords.OfType<AbmessungsbezogeneFormstückAnschlussdaten>();

        private IEnumerable<AbmessungsbezogeneFormstückAnschlussdaten> _abmessungsbezogeneFormstückAnschlussdaten;

        /// <summary>
        /// ToArray materialises the calculated connections once, so later reads do not call the
        /// service again.
        /// </summary>
        protected Anschlussdaten[] Anschlussdaten => _anschlussdaten ??=
            CalculateConnectionsService.GetConnections(Bauteildaten, DatanormLink.ArtikelId).ToArray();

        private Anschlussdaten[] _anschlussdaten;

        public override string Beschreibung => AbmessungsbezogeneFormstückdaten.Bennenung;

        /// <summary>
        /// Plain fittings report no geometry connection data.
        /// </summary>
        protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
        {
            return new IGeometrieAnschlussDaten[0];
        }

        protected override string GetFormteilBezeichnung()
        {
            return "Formstück";
        }

        /// <summary>
        /// Gives one code per connection subrecord, in subrecord order, joined by commas without
        /// spaces. It yields an empty string when there are no connection subrecords.
        /// </summary>
        public override string EinzelwiderstandsKurzzeichenAsString => string.Join(",", AbmessungsbezogeneFormstückAnschlussdaten.Select(a => a.GetEinzelwiderstandsKurzzeichen()));

        /// <summary>
        /// Always null for this adapter type.
        /// </summary>
        public int? Nennweite
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The stored value is read as degrees Celsius. The method gives null when the record has
        /// no value and ignores the medium.
        /// </summary>
        public Temperatur? TryGetMaximaleBetriebsTemperatur(Medium medium)
        {
            return ((AbmessungsbezogeneFormstückdaten.MaxBetriebstemperatur != null)
                       ? (Temperatur?)Temperatur.FromGradC((double)AbmessungsbezogeneFormstückdaten.MaxBetriebstemperatur)
                       : null);
        }

        /// <summary>
        /// The medium argument is not used, so every medium gets the same limit.
        /// </summary>
        public Druck? TryGetMaximalerBetriebsDruck(Medium medium)
        {
            // Das Formstück liefert den maxmalen Betriebsdruck in hPa. Um das mit der IProduktMitMaximalemBetriebsDruck-Schnittstelle passend, muss die Einheit noch konvertiert werden.
            return (AbmessungsbezogeneFormstückdaten.MaxBetriebsdruck != null)
                ? (Druck?)Druck.FromHPa((double)AbmessungsbezogeneFormstückdaten.MaxBetriebsdruck)
                : null;
        }
    }
}
