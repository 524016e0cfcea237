/*
 * A serialisable pump with a single connection. Its levels are handed to the base one by one
 * through AddLevel at construction. The connection list the base class asks for always holds
 * exactly that one connection, even when it has not been set.
 */
using System;
using System.Collections.Generic;
using Talrovel.Core.Produktdaten.Pumpen;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.PumpenProvider.Model
{
    /// <summary>
    /// A single physical pump (VDI 3805 sheet 4) with its levels and its one connection.
    /// </summary>
    [Serializable]
    public class PhysicalPump : PumpBase, IPhysicalPump
    {
        public PhysicalPump(AvailablePumpOperatingModes availablePumpOperatingModes, IEnumerable<PumpLevel> levels)
            : base(availablePumpOperatingModes)
        {
            // The levels are enumerated once and added in their given order.
            foreach (var level in levels)
            {
                AddLevel(level);
            }
        }

        /// <summary>
        /// The operating modes and the design type are exposed as their enum text.
        /// </summary>
        public string AvailablePumpOperatingModesAsString => AvailablePumpOperatingModes.ToString();
        public PumpenAnwendungsBereich HauptAnwendungsBereich { get; set; }
        public PumpenBauart Bauart { get; set; }
        public string BauartAsString => Bauart.ToString();
        public int Nennweite { get; set; }
        public string NominalerDruck { get; set; }
        public IGeometrieAnschlussDaten Anschluss { get; set; }

        /// <summary>
        /// If Anschluss is not set, the array holds a single null.
        /// </summary>
        protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten() => new[] { Anschluss };
    }
}
