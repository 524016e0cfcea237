/*
 * Describes a lifting station as a pump base with pressure-line, ventilation and wastewater
 * connections, a location, a wastewater type and two volumes; every property is declared with a
 * setter.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.Pumpen
{
    public interface ILiftingStation : IPumpBase
    {
        IGeometrieAnschlussDaten AnschlussDruckleitung { get; set; }
        IGeometrieAnschlussDaten AnschlussLüftung { get; set; }
        IGeometrieAnschlussDaten AnschlussSchmutzwasser { get; set; }
        PumpLocation PumpLocation { get; set; }
        WastewaterType WastewaterType { get; set; }
        Volumen ReservoirVolume { get; set; }
        Volumen NutzVolumen { get; set; }
    }
}
