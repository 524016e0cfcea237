/*
 * Describes one pump level as a list of curve points with a flow range, lookups between flow, head
 * and power draw, and a typed pressure-loss lookup.
 */
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Domaintypes.Hydraulik;
using System.Collections.Generic;

namespace Talrovel.Core.Produktdaten.Pumpen
{
    public interface IPumpLevel
    {
        /// <summary>
        /// Exposed as a mutable List, so any caller holding it can add or remove points.
        /// </summary>
        List<IPumpCurveItem> DataPoints { get; }
        string ID { get; }
        double MaxVolumenstrom { get; }
        double MinVolumenstrom { get; }

        double GetFörderhöhe(double volumenstrom);
        double GetLeistungsAufnahme(double volumenstrom);
        double GetVolumenstrom(double förderhöhe);
        DruckVerlust GetDruckVerlust(Volumenstrom volumenstrom);
    }
}
