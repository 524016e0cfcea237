/*
 * Holds a fixed table of twelve text styles, all in one font, keyed by the style ID constants
 * below. It exposes the table two ways: a static lookup by ID and enumeration of every style. Each
 * ID spells a height in German decimal notation that is ten times the Height stored for it; for
 * example "Schrifthöhe 1,75" maps to 0.175 and "Schrifthöhe 100,00" maps to 10.0. The lookup and
 * both enumerators read the same static array, so every instance yields the same styles.
 */
using System.Linq;
using Talrovel.Common.Exceptions;
using Talrovel.Core.CadApi.CadFormat;

namespace Talrovel.Beschriftung.Alt.Contracts
{
    public class BeschriftungsTextStyles
        : System.Collections.Generic.IEnumerable<CadTextStyle>
    {
        /// <summary>
        /// Shared by all instances and listed in ascending height. The IDs and the font it uses are
        /// compile-time constants, so declaring them below this initializer is fine.
        /// </summary>
        private static readonly System.Collections.Generic.IEnumerable<CadTextStyle>
            _StandardTextStyles = new[]
                {
                    new CadTextStyle(Unreadable, BeschriftungsFont) { Height = 0.06d },
                    new CadTextStyle(UltraSmall, BeschriftungsFont) { Height = 0.08d },
                    new CadTextStyle(VerySmall, BeschriftungsFont) { Height = 0.1d },
                    new CadTextStyle(Small, BeschriftungsFont) { Height = 0.125d },
                    new CadTextStyle(Normal, BeschriftungsFont) { Height = 0.175d },
                    new CadTextStyle(Medium, BeschriftungsFont) { Height = 0.25d },
                    new CadTextStyle(Large, BeschriftungsFont) { Height = 0.35d },
                    new CadTextStyle(ExtraLarge, BeschriftungsFont) { Height = 0.5d },
                    new CadTextStyle(XXL, BeschriftungsFont) { Height = 1.0d },
                    new CadTextStyle(XXXL, BeschriftungsFont) { Height = 2.0d },
                    new CadTextStyle(XXXXL, BeschriftungsFont) { Height = 5.0d },
                    new CadTextStyle(XXXXXL, BeschriftungsFont) { Height = 10.0d }
                };

        private const string BeschriftungsFont = "ISOCPEUR";

        public const string Unreadable = "Schrifthöhe 0,60";

        public const string UltraSmall = "Schrifthöhe 0,80";

        public const string VerySmall = "Schrifthöhe 1,00";
        
        public const string Small = "Schrifthöhe 1,25";

        public const string Normal = "Schrifthöhe 1,75";

        public const string Medium = "Schrifthöhe 2,50";

        public const string Large = "Schrifthöhe 3,50";

        public const string ExtraLarge = "Schrifthöhe 5,00";

        public const string XXL = "Schrifthöhe 10,00";

        public const string XXXL = "Schrifthöhe 20,00";

        public const string XXXXL = "Schrifthöhe 50,00";

        public const string XXXXXL = "Schrifthöhe 100,00";

        /// <summary>
        /// Matches StyleID by exact, case-sensitive string equality. If no style matches, including
        /// a null or misspelled ID, it throws InvalidUserOperationException with a user-facing
        /// message rather than returning null.
        /// </summary>
        public static CadTextStyle GetTextStyle(string textStyleId)
        {
            var styles = _StandardTextStyles.Where(item => item.StyleID == textStyleId).ToArray();
            if (styles.Length != 1)
                throw new InvalidUserOperationException(
                    $"Die Schriftart '{textStyleId}' wurde nicht gefunden. Bitte überprüfen Sie die Beschriftungseinstellungen.");
            return styles.Single();
        }

        /// <summary>
        /// Both enumerators hand out the shared static array's enumerator, so foreach or LINQ over
        /// any instance lists all twelve styles from smallest to largest.
        /// </summary>
        public System.Collections.Generic.IEnumerator<CadTextStyle> GetEnumerator()
        {
            return _StandardTextStyles.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _StandardTextStyles.GetEnumerator();
        }
    }
}
