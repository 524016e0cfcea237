/*
 * Adapts a sheet 44 apartment station that carries a Kvs value. The station exposes its Kv value
 * and a constant-Kv pressure-loss service built from it.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.TrinkwasserErwärmer;
using Talrovel.VDI3805.Blatt44.Records;
using Talrovel.VDIErweiterungen.Model.Blatt44;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt44
{
    /// <summary>
    /// An apartment station whose pressure loss from cold-water inlet to hot-water outlet follows from
    /// its Kvs value.
    /// </summary>
    public class WohnungsWasserStationMitKvsWertAdapter : WohnungsWasserStationAdapter, IWohnungsWasserStationMitKvsWert
    {
        private INennweitenUnabhängigerDruckverlust _druckverlustÜberKvWert;

        public WohnungsWasserStationMitKvsWertAdapter(DatanormLink datanormLink, WohnungsUebergabeStationGrunddaten bauteildaten, Blatt44ErweiterungsDaten blatt44ErweiterungsDaten, string hersteller)
            : base(datanormLink, bauteildaten, blatt44ErweiterungsDaten, hersteller)
        {
        }

        /// <summary>
        /// Throws MissingDataException on every access when the record has no Kvs value; it never
        /// returns a default.
        /// </summary>
        public KvWert KvWert => Bauteildaten.KvsWert.HasValue
            ? KvWert.FromM3ProH(Bauteildaten.KvsWert.Value)
            : throw new MissingDataException(Beschreibung, "Kvs-Wert");

        /// <summary>
        /// The service is created once and cached. If KvWert throws, nothing is stored, so the next
        /// access tries again and throws again.
        /// </summary>
        public INennweitenUnabhängigerDruckverlust DruckverlustÜberKvWert =>
            _druckverlustÜberKvWert ?? (_druckverlustÜberKvWert = new KonstanterKvWertDruckverlustBerechnungsService(KvWert));
    }
}
