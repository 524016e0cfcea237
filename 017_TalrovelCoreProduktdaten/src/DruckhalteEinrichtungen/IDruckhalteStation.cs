/*
 * Describes a pressure-holding station by its connection data and the range of heat-generator
 * power it protects, plus inherited temperature and pressure limits.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.DruckhalteEinrichtungen
{
    public interface IDruckhalteStation : IProduktMitAnschlüssen, IProduktMitMaximalerBetriebsTemperatur, IProduktMitMaximalemBetriebsDruck
    {
        Leistung MinimalAbzusicherndeWärmeerzeugerLeistung { get; }
        Leistung MaximalAbzusicherndeWärmeerzeugerLeistung { get; }

        IGeometrieAnschlussDaten AnschlussDaten { get; }
    }
}
