/*
 * Holds one pump speed level's curve as PumpCurveItem points kept sorted by flow, and answers
 * head, power draw or flow at a given value by linear interpolation between neighbouring points.
 * GetDruckVerlust builds on GetFörderhöhe, and GetVolumenstrom runs the same interpolation over
 * the points sorted by head instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.Pumpen;

namespace Talrovel.Core.Produktdaten.PumpenProvider.Model
{
    /// <summary>
    /// One speed level of a pump with its curve points (flow in m³/h, head in m, power in W), read by
    /// linear interpolation between the points; outside MinVolumenstrom..MaxVolumenstrom it gives 0.
    /// </summary>
    [Serializable]
    public class PumpLevel : IPumpLevel
    {
        public PumpLevel(string id, IEnumerable<IPumpCurveItem> dataPoints)
        {
            ID = id;
            // Interpoliere scans adjacent pairs for the segment enclosing x, so the points must be
            // in ascending flow order for flow lookups.
            DataPoints = dataPoints.OrderBy(p => p.Volumenstrom).ToList();
        }

        public List<IPumpCurveItem> DataPoints { get; }

        public string ID { get; }

        public double MaxVolumenstrom => DataPoints.Count == 0 ? 0 : DataPoints.Max(p => p.Volumenstrom);

        public double MinVolumenstrom => DataPoints.Count == 0 ? 0 : DataPoints.Min(p => p.Volumenstrom);

        public double GetFörderhöhe(double volumenstrom) => Interpoliere(volumenstrom, p => p.Volumenstrom, p => p.Förderhöhe);

        public double GetLeistungsAufnahme(double volumenstrom) => Interpoliere(volumenstrom, p => p.Volumenstrom, p => p.Leistungsaufnahme);

        /// <summary>
        /// Reading flow from head needs the points ordered by head, so a sorted copy is passed;
        /// where several segments enclose the head, the first in head order is used.
        /// </summary>
        public double GetVolumenstrom(double förderhöhe) =>
            Interpoliere(förderhöhe, p => p.Förderhöhe, p => p.Volumenstrom, DataPoints.OrderBy(p => p.Förderhöhe).ToList());

        /// <summary>
        /// The head the pump gives at this flow, as a pressure (water, 1 m = 98.0665 hPa).
        /// </summary>
        public DruckVerlust GetDruckVerlust(Volumenstrom volumenstrom) => DruckVerlust.FromHPa(GetFörderhöhe(volumenstrom.InM3ProH) * 98.0665);

        private double Interpoliere(double x, Func<IPumpCurveItem, double> getX, Func<IPumpCurveItem, double> getY, List<IPumpCurveItem> punkte = null)
        {
            punkte = punkte ?? DataPoints;
            for (var i = 1; i < punkte.Count; i++)
            {
                double x0 = getX(punkte[i - 1]), x1 = getX(punkte[i]);
                if (x >= x0 && x <= x1)
                {
                    // Example: points (2, 10) and (4, 6) at x = 3 give 10 + (6 − 10) · 1 / 2 = 8;
                    // two points with equal x return the later point's y instead of dividing by
                    // zero.
                    return x1 == x0 ? getY(punkte[i]) : getY(punkte[i - 1]) + (getY(punkte[i]) - getY(punkte[i - 1])) * (x - x0) / (x1 - x0);
                }
            }
            // With no enclosing segment, a single point matches only its own x exactly; empty
            // lists and values outside the range give 0.
            return punkte.Count == 1 && getX(punkte[0]) == x ? getY(punkte[0]) : 0.0;
        }
    }

    [Serializable]
    public class PumpCurveItem : IPumpCurveItem
    {
        public PumpCurveItem(double volumenstrom, double förderhöhe, double leistungsaufnahme)
        {
            Volumenstrom = volumenstrom;
            Förderhöhe = förderhöhe;
            Leistungsaufnahme = leistungsaufnahme;
        }

        public double Förderhöhe { get; set; }
        public double Leistungsaufnahme { get; }
        public double Volumenstrom { get; set; }
    }
}
