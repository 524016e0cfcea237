/*
 * Describes one property that a label can show, with a display description and format strings. The
 * description drops a trailing parenthesised part. Equality and hashing go by PropertyName, while
 * sorting goes by Description.
 */
using System;

namespace Talrovel.Beschriftung.Alt.Contracts.Model
{
    public class BeschriftungsVariableAlt : IComparable
    {
        public string PropertyName { get; }

        public string Description { get; }

        public string FormatStringOhneEinheit { get; set; }

        public string FormatStringMitEinheit { get; set; }

        /// <summary>
        /// True only when a unit format string is set; FormatStringOhneEinheit starts as "{0}",
        /// which prints the bare value.
        /// </summary>
        public bool HatEinheit
        {
            get { return !string.IsNullOrEmpty(FormatStringMitEinheit); }
        }

        public BeschriftungsVariableAlt(string propertyName, string description)
        {
            PropertyName = propertyName;
            Description = ComputeDescription(description);
            FormatStringOhneEinheit = "{0}";
        }

        private string ComputeDescription(string description)
        {
            // Cuts at the first " (" unless that suffix begins with " (Dbg)". For example, "Druck
            // (bar)" becomes "Druck", while "Wert (Dbg)" stays whole. A " (" at index 0 is kept.
            int bracket = description.IndexOf(" (", StringComparison.InvariantCulture);
            if (bracket > 0 && !description.Substring(bracket).StartsWith(" (Dbg)"))
                return description.Substring(0, bracket);
            return description;
        }

        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Null or any other type sorts before this one. Ordering is culture-aware on Description,
        /// so two variables can compare as 0 while Equals, which uses PropertyName, is false.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as BeschriftungsVariableAlt;
            if (other == null)
                return -1;
            return String.Compare(Description, other.Description, StringComparison.CurrentCulture);
        }

        public override bool Equals(object obj)
        {
            var other = obj as BeschriftungsVariableAlt;
            if (other == null)
                return false;
            return PropertyName.Equals(other.PropertyName);
        }

        public override int GetHashCode()
        {
            return PropertyName.GetHashCode();
        }
    }
}
