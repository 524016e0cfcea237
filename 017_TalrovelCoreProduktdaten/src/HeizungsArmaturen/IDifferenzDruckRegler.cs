/*
 * Describes a differential-pressure regulator as a setting-dependent valve with two
 * characteristics, one for differential pressure and one for kv, plus a kv range and an optional
 * maximum pressure loss.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.HeizungsArmaturen
{
    public interface IDifferenzDruckRegler : IArmatur, IProduktMitMaximalerBetriebsTemperatur, IProdukt, IProduktMitMaximalemBetriebsDruck, IArmaturMitNennweite, IEinstellungsAbhängigerDruckverlust, IBauteilMitZweiAnschlüssen, IProduktMitAnschlüssen
    {
        IKennlinieFürEinstellbaresVentil<DruckVerlust> DifferenzDruckKennlinie { get; }
        IKennlinieFürEinstellbaresVentil<KvWert> KvWertKennlinie { get; }

        DruckVerlust? MaximalerDruckVerlust { get; }

        /// <summary>
        /// Together with MinimalerKvWert this bounds the kv range; unlike MaximalerDruckVerlust,
        /// neither value is nullable.
        /// </summary>
        KvWert MaximalerKvWert { get; }
        KvWert MinimalerKvWert { get; }
    }
}
