using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Produktdaten.Armaturen;

namespace Talrovel.Core.Produktdaten.TrinkwasserErwärmer
{
    /// <summary>
    /// Eine Wohnungsstation mit einem KVS-Wert.
    /// </summary>
    public interface IWohnungsWasserStationMitKvsWert: IWohnungsWasserStation
    {
        /// <summary>
        /// Gibt den Inbetriebsnahme-Druckverlust der bei dem KV-Wert sich einstellt zurück.
        /// </summary>
        /// <value>Der Druckverlust über den Kaltwasser-Eingang zum Warm-Wasserausgang.</value>
        INennweitenUnabhängigerDruckverlust DruckverlustÜberKvWert { get; }

        /// <summary>
        /// Gibt den KVS-Wert (alternativ auch KV-Wert) zurück.
        /// </summary>
        KvWert KvWert { get; }
    }
}
