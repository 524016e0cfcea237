/*
 * Describes a valve whose pressure loss depends on its setting, with a KvWert characteristic for
 * the adjustable valve and an optional maximum pressure loss.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.HeizungsArmaturen
{
    public interface IAufKvWertEinstellbaresVentil : IArmatur, IProduktMitMaximalerBetriebsTemperatur, IProdukt, IProduktMitMaximalemBetriebsDruck, IArmaturMitNennweite, IEinstellungsAbhängigerDruckverlust, IBauteilMitZweiAnschlüssen, IProduktMitAnschlüssen
    {
        IKennlinieFürEinstellbaresVentil<KvWert> KvWertKennlinie { get; }

        /// <summary>
        /// Nullable, so a product may have no maximum pressure loss.
        /// </summary>
        DruckVerlust? MaximalerDruckVerlust { get; }
    }
}
