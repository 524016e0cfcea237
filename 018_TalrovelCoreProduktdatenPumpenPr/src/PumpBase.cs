/*
 * Abstract base for pump product data: it holds catalogue and identity fields, a list of
 * performance levels filled through AddLevel, and connection geometry supplied by the subclass.
 * Equality and hashing rest on HerstellerId and Artikelnummer only. BerechneLeistungsAufnahme
 * finds, at a given flow, the two levels whose head curves bracket the requested head and
 * interpolates their power draw linearly. MaxLevel and MinLevel rank levels by the head of each
 * level's first data point.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.Pumpen;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Talrovel.Core.Produktdaten.PumpenProvider.Model
{
    [Serializable]
    public abstract class PumpBase : IPumpBase, IProduktMitAnschlüssen, IProdukt, IProduktMitMaximalerBetriebsTemperatur
    {
        private IGeometrieAnschlussDaten[] _anschlussDaten;

        private readonly List<PumpLevel> _levels = new List<PumpLevel>();

        /// <summary>
        /// Sets the identity and text fields to empty strings so ToString and GetHashCode start
        /// from non-null values; Hersteller is not set here and stays null.
        /// </summary>
        public PumpBase(AvailablePumpOperatingModes availablePumpOperatingModes)
        {
            HerstellerId = string.Empty;
            Model = string.Empty;
            Artikelnummer = string.Empty;
            Voltage = string.Empty;
            Serie = string.Empty;
            RatedLevelId = string.Empty;
            AvailablePumpOperatingModes = availablePumpOperatingModes;

        }

        public AvailablePumpOperatingModes AvailablePumpOperatingModes { get; set; }

        public string HerstellerId { get; set; }

        public string Hersteller { get; set; }

        public string Model { get; set; }

        public string Artikelnummer { get; set; }

        public string RatedLevelId { get; set; }

        public string Serie { get; set; }

        public string Voltage { get; set; }

        public int PumpenAnzahl { get; set; } = 1;

        public double MinP { get; set; }

        public double MaxP { get; set; }

        /// <summary>
        /// ToList hands out a new list, so callers cannot add to or remove from the internal
        /// levels.
        /// </summary>
        public IEnumerable<IPumpLevel> Levels => _levels.ToList();

        public Temperatur MaximaleFördermedienTemperatur { get; set; }
        public Temperatur MinimaleFördermedienTemperatur { get; set; }

        public Talrovel.Common.Domaintypes.Masse Masse { get; set; }

        public bool Aktiv { get; set; }

        /// <summary>
        /// Only a PhysicalPump can compare equal, and then only when both HerstellerId and
        /// Artikelnummer match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is PhysicalPump pumpe))
            {
                return false;
            }

            return pumpe.HerstellerId == HerstellerId && pumpe.Artikelnummer == Artikelnummer;
        }

        public static bool operator ==(PumpBase obj1, PumpBase obj2)
        {
            // object.Equals is used instead of == to avoid calling this operator again; two nulls
            // are equal, while null and non-null are not.
            if (object.Equals(obj1, null))
            {
                return object.Equals(obj2, null);
            }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(PumpBase obj1, PumpBase obj2) => !(obj1 == obj2);

        /// <summary>
        /// Uses the same two fields as Equals, so equal pumps get equal hash codes.
        /// </summary>
        public override int GetHashCode() => HerstellerId.GetHashCode() ^ Artikelnummer.GetHashCode();


        /// <summary>
        /// Example: at the given flow, level A reaches head 3 and level B reaches head 5, and head
        /// 4 is requested; fraction = (4 - 3) / (5 - 3) = 0.5, so the result is PA + (PB - PA) *
        /// 0.5.
        /// </summary>
        public double BerechneLeistungsAufnahme(double volumenstrom, double förderhöhe)
        {
            var kleinsteFörderHöhe = 0.0;
            var grösserFörderhöhe = double.NaN;
            PumpLevel kleinereLeistungsStufe = null;
            PumpLevel grösserLeistungsStufe = null;

            foreach (var stufe in _levels)
            {
                var fh = stufe.GetFörderhöhe(volumenstrom);

                if (fh == förderhöhe)
                {
                    return stufe.GetLeistungsAufnahme(volumenstrom); // precise match
                }

                // Starting at 0.0 means a level whose head is negative at this flow never becomes
                // the lower bound. Among heads below the target the highest wins, and with >= a
                // later tie replaces an earlier one.
                if (fh < förderhöhe && fh >= kleinsteFörderHöhe)
                {
                    kleinsteFörderHöhe = fh;
                    kleinereLeistungsStufe = stufe;
                }

                if (fh > förderhöhe)
                {
                    // NaN marks that no upper level has been found yet; after that, the lowest
                    // head above the target is kept.
                    if (double.IsNaN(grösserFörderhöhe) || fh < grösserFörderhöhe)
                    {
                        grösserFörderhöhe = fh;
                        grösserLeistungsStufe = stufe;
                    }
                }
            }

            // Reached when the target lies above every level, below every level, or has no lower
            // level with a non-negative head.
            if (kleinereLeistungsStufe == null || grösserLeistungsStufe == null)
            {
                return 0.0; // point requested not inside area of power curve region, so can not determine power.
            }

            var fraction = (förderhöhe - kleinsteFörderHöhe) / (grösserFörderhöhe - kleinsteFörderHöhe);
            var leistungZuVolumen = kleinereLeistungsStufe.GetLeistungsAufnahme(volumenstrom);
            var result = ((grösserLeistungsStufe.GetLeistungsAufnahme(volumenstrom) - leistungZuVolumen) * fraction) + leistungZuVolumen;
            return result;
        }

        /// <summary>
        /// Returns null when no level has this ID.
        /// </summary>
        public IPumpLevel GetLevel(string levelId) => _levels.FirstOrDefault(level => level.ID == levelId);


        internal void AddLevel(PumpLevel pumpLevel) => _levels.Add(pumpLevel);

        public override string ToString() => HerstellerId + " " + Model + " (" + Artikelnummer + ")";

        public IPumpLevel MaxLevel
        {
            get
            {
                // A level is skipped if it has no data points or its first head is not above the
                // best so far, so the result can be null even when levels exist.
                if (_levels.Count < 1)
                {
                    return null;
                }

                var maxdefaultfh = 0.0;
                PumpLevel maxLevel = null;

                foreach (var leveloe in _levels)
                {
                    if (leveloe.DataPoints.Count <= 0 || leveloe.DataPoints[0].Förderhöhe <= maxdefaultfh)
                    {
                        continue;
                    }

                    maxdefaultfh = leveloe.DataPoints[0].Förderhöhe;
                    maxLevel = leveloe;
                }

                return maxLevel;
            }
        }


        public IPumpLevel MinLevel
        {
            get
            {
                if (_levels.Count < 1)
                {
                    return null;
                }

                // NaN lets the first level with data be taken whatever its head, zero or negative
                // included; on a tie the earliest level is kept.
                var mindefaultfh = double.NaN;
                PumpLevel minLevel = null;

                foreach (var leveloe in _levels)
                {
                    if (leveloe.DataPoints.Count <= 0 || (!double.IsNaN(mindefaultfh) && leveloe.DataPoints[0].Förderhöhe >= mindefaultfh))
                    {
                        continue;
                    }

                    mindefaultfh = leveloe.DataPoints[0].Förderhöhe;
                    minLevel = leveloe;
                }

                return minLevel;
            }
        }


        public string Produktname => Model;
        public string Beschreibung => Serie;
        public Common.Domaintypes.DatanormLink DatanormLink => new Common.Domaintypes.DatanormLink(HerstellerId, Artikelnummer);
        public int Blattnummer => 4;

        protected abstract IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten();

        /// <summary>
        /// Built on first access and then cached, so GetGeometrieAnschlussDaten is called only
        /// once; null entries are dropped.
        /// </summary>
        public IEnumerable<IGeometrieAnschlussDaten> Anschlüsse => _anschlussDaten ?? (_anschlussDaten = GetGeometrieAnschlussDaten().Where(a => a != null).ToArray());

        /// <summary>
        /// The medium is not used; the maximum pumped-media temperature is always returned.
        /// </summary>
        public Temperatur? TryGetMaximaleBetriebsTemperatur(Medium medium) => MaximaleFördermedienTemperatur;
    }
}
