/*
 * Represents a valve setting as either a number or a text; the constructor used decides which.
 * Equality, hashing and the == operator all use the number rounded to four decimals or, for text
 * settings, the text itself. A numeric setting never equals a text setting. The flags for
 * intermediate step and stepless setting play no part in equality.
 */
using System;

namespace Talrovel.Core.Produktdaten
{
    /// <summary>
    /// A valve setting, either numeric (possibly an intermediate step or stepless) or alphanumeric.
    /// Two settings are equal when they have the same number (within a small tolerance) or the same text.
    /// </summary>
    public class VentilEinstellung : IEquatable<VentilEinstellung>
    {
        /// <summary>
        /// Shared by Equals and GetHashCode, so equal settings always hash alike.
        /// </summary>
        private const int Nachkommastellen = 4;

        public VentilEinstellung(double einstellungNumerisch, bool isZwischenschritt, bool isStufenloseEinstellung)
        {
            EinstellungNumerisch = einstellungNumerisch;
            IsZwischenschritt = isZwischenschritt;
            IsStufenloseEinstellung = isStufenloseEinstellung;
        }

        /// <summary>
        /// A text setting leaves the number null and both flags false.
        /// </summary>
        public VentilEinstellung(string einstellungAlphanumerisch)
        {
            EinstellungAlphanumerisch = einstellungAlphanumerisch;
        }

        public double? EinstellungNumerisch { get; }
        public string EinstellungAlphanumerisch { get; }
        public bool IsNumerisch => EinstellungNumerisch.HasValue;
        public bool IsZwischenschritt { get; }
        public bool IsStufenloseEinstellung { get; }

        /// <summary>
        /// Values are compared after rounding, not by their distance. 1.23451 and 1.23449 both
        /// round to 1.2345 and are equal, while 1.23454 and 1.23456 become 1.2345 and 1.2346 and
        /// are not.
        /// </summary>
        public bool Equals(VentilEinstellung other) =>
            !(other is null) && (IsNumerisch
                ? other.IsNumerisch && Math.Round(EinstellungNumerisch.Value, Nachkommastellen) == Math.Round(other.EinstellungNumerisch.Value, Nachkommastellen)
                : !other.IsNumerisch && EinstellungAlphanumerisch == other.EinstellungAlphanumerisch);

        public override bool Equals(object obj) => Equals(obj as VentilEinstellung);

        /// <summary>
        /// A null text hashes like an empty text.
        /// </summary>
        public override int GetHashCode() =>
            IsNumerisch ? Math.Round(EinstellungNumerisch.Value, Nachkommastellen).GetHashCode() : (EinstellungAlphanumerisch ?? "").GetHashCode();

        /// <summary>
        /// Handles null on either side, so two nulls are equal and null never equals a setting.
        /// </summary>
        public static bool operator ==(VentilEinstellung a, VentilEinstellung b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(VentilEinstellung a, VentilEinstellung b) => !(a == b);

        /// <summary>
        /// Shows at most two decimals while equality uses four. For example, 1.2345 is shown as
        /// "1.23", formatted with the current culture.
        /// </summary>
        public override string ToString() => IsNumerisch ? EinstellungNumerisch.Value.ToString("0.##") : EinstellungAlphanumerisch;
    }
}
