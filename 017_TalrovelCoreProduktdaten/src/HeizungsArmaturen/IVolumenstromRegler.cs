/*
 * Describes a volume-flow regulator by a volume-flow characteristic, a minimum flow and a maximum
 * differential pressure across the valve; it does not extend IEinstellungsAbhängigerDruckverlust,
 * so GetWirkDruckVerlust takes a flow and no valve setting.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.HeizungsArmaturen
{
    public interface IVolumenstromRegler : IArmatur, IProduktMitMaximalerBetriebsTemperatur, IProdukt, IProduktMitMaximalemBetriebsDruck, IArmaturMitNennweite, IBauteilMitZweiAnschlüssen, IProduktMitAnschlüssen
    {
        IKennlinieFürEinstellbaresVentil<Volumenstrom> VolumenstromKennlinie { get; }

        DruckVerlust GetWirkDruckVerlust(Volumenstrom volumenstrom);

        Volumenstrom MinimalerVolumenstrom { get; }
        DruckVerlust MaximalerDifferenzDruckÜberVentil { get; }
    }
}
