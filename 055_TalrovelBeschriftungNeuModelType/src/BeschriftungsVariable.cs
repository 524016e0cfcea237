/*
 * Pairs a BeschriftungsAngabe with a display Description and format strings for one label
 * variable. Sorting uses Description, while Equals and GetHashCode defer to the wrapped
 * BeschriftungsAngabe, so Description and Type play no part in dictionary or set lookups.
 */
using System;

namespace Talrovel.Beschriftung.Neu.Model.Types
{
    /// <summary>
    /// Eine Variable auf einer Beschriftung. 
    /// </summary>
    public class BeschriftungsVariable : IComparable
    {
        public BeschriftungsAngabe BeschriftungsAngabe { get; private set; }
        public string Description { get; private set; }

        public string FormatStringOhneEinheit { get; set; }
        public string FormatStringMitEinheit { get; set; }

        public bool HatEinheit
        {
            get
            {
                // Only FormatStringMitEinheit matters here; FormatStringOhneEinheit is always
                // preset and never decides this.
                return !(string.IsNullOrEmpty(FormatStringMitEinheit));
            }
        }

        /// <summary>
        /// The new BeschriftungsAngabe keeps MitEinheitBeschriften at its default false.
        /// </summary>
        public BeschriftungsVariable(string beschriftungsId, string propertyName, string description)
            : this(new BeschriftungsAngabe() { BeschriftungId = beschriftungsId, PropertyName = propertyName }, description)
        {

        }
        public BeschriftungsVariable(BeschriftungsAngabe beschriftungsAngabe, string description)
        {
            BeschriftungsAngabe = beschriftungsAngabe;
            Description = description;
            FormatStringOhneEinheit = "{0}"; //wichtig für GUI, wich immer diese Klasse nutzt. Immer gleich hier einmalig setzen!
        }

        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// ermöglicht sortieren
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            BeschriftungsVariable other = obj as BeschriftungsVariable;
            // A null or non-variable argument returns -1, so this instance sorts before it.
            if (other == null) return -1;
            else return string.Compare(Description, other.Description, StringComparison.CurrentCulture);
        }

        public override bool Equals(object obj)
        {
            BeschriftungsVariable other = obj as BeschriftungsVariable;
            if (other == null)
                return false;

            // Equality ignores BeschriftungId, so variables of different labels with equal
            // PropertyName and unit flag are equal.
            return BeschriftungsAngabe.Equals(other.BeschriftungsAngabe);
        }

        public override int GetHashCode()
        {
            // Consistent with Equals: equal angaben share PropertyName and therefore the hash.
            return BeschriftungsAngabe.PropertyName?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// Type hat für den Dictionary-Key nichts zu suchen
        /// </summary>
        public Type Type { get; set; }
    }
}
