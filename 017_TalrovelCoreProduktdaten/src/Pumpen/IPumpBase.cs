/*
 * Holds what every pump-like product shares: available control modes, a set of levels with
 * minimum, maximum and rated entries, identification strings, medium temperature range, mass, pump
 * count and an active flag. Levels are selected by string id through GetLevel.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using System.Collections.Generic;

namespace Talrovel.Core.Produktdaten.Pumpen
{
    public interface IPumpBase : IProduktMitAnschlüssen, IProduktMitMaximalerBetriebsTemperatur
    {
        AvailablePumpOperatingModes AvailablePumpOperatingModes { get; }
        IEnumerable<IPumpLevel> Levels { get; }
        IPumpLevel MaxLevel { get; }
        IPumpLevel MinLevel { get; }
        double MinP { get; }
        double MaxP { get; }
        string Model { get; }
        string RatedLevelId { get; }
        string Serie { get; }
        string Voltage { get; }

        /// <summary>
        /// Takes flow and head as plain doubles rather than the Volumenstrom type, so callers must
        /// pass values in the units the implementation expects.
        /// </summary>
        double BerechneLeistungsAufnahme(double volumenstrom, double förderhöhe);
        /// <summary>
        /// The string id has the same type as IPumpLevel.ID and RatedLevelId.
        /// </summary>
        IPumpLevel GetLevel(string levelId);

        Temperatur MaximaleFördermedienTemperatur { get; }
        Temperatur MinimaleFördermedienTemperatur { get; }
        Masse Masse { get; }
        int PumpenAnzahl { get; }
        bool Aktiv { get; }
    }
}
