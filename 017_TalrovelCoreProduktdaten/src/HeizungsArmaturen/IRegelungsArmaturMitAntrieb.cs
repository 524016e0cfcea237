/*
 * Describes a control valve with actuator that has two line connections plus a bypass connection;
 * it does not extend IBauteilMitZweiAnschlüssen and declares Anschluss1 and Anschluss2 itself.
 */
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.HeizungsArmaturen
{
    public interface IRegelungsArmaturMitAntrieb : IArmatur, IProduktMitMaximalerBetriebsTemperatur, IProdukt, IProduktMitMaximalemBetriebsDruck, IArmaturMitNennweite, INennweitenUnabhängigerDruckverlust, IProduktMitAnschlüssen
    {
        IGeometrieAnschlussDaten Anschluss1 { get; }
        IGeometrieAnschlussDaten Anschluss2 { get; }
        IGeometrieAnschlussDaten BypassAnschluss { get; }
    }
}
