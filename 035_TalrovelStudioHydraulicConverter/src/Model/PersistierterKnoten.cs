/*
 * Serializable network node with a name, id, medium, optional 3D position and the set of its
 * connections. PositionAsString turns the position into a string for storage, with an empty string
 * standing for no position.
 */
using System;
using System.Globalization;
using System.Windows.Media.Media3D;

using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Exceptions;

namespace Talrovel.Studio.Hydraulic.Converter.Model
{
    [Serializable]
    public class PersistierterKnoten
    {
        public PersistierterKnoten()
        {
            // Starts with an empty set so connections can be added without a null check.
            Verbindungen = new System.Collections.Generic.HashSet<PersistierteVerbindung>();
        }

        #region Properties
        public string Name { get; set; }
        public string NodeId { get; set; }

        public Point3D? Position { get; set; }
        public Medium Medium { get; set; }

        public string PositionAsString
        {
            get
            {
                if (Position.HasValue)
                {
                    // Uses the invariant culture, so the text does not depend on the machine's
                    // regional settings.
                    return Position.Value.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // An empty string marks a missing position, which the setter maps back to
                    // null.
                    return string.Empty;
                }
            }
            set
            {
                // Both null and empty clear the position.
                if (!string.IsNullOrEmpty(value))
                {
                    // A non-empty string that is not a valid point makes Parse throw.
                    Position = Point3D.Parse(value);
                }
                else
                {
                    Position = null;
                }
            }
        }
        #endregion

        #region Navigation Properties
        public virtual System.Collections.Generic.HashSet<PersistierteVerbindung> Verbindungen { get; set; }
        #endregion
    }
}
