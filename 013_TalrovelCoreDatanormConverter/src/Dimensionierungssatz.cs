/*
 * Holds one dimension text line of an article and writes it as a D line, padding the line number
 * to two digits so 7 becomes "07".
 */
using System.Collections.Generic;

namespace Talrovel.Core.Datanorm.Converter
{
    public class Dimensionierungssatz
    {
        public int Zeilennummer { get; set; }

        public string Kennzeichen { get; set; }

        public string Textzeile { get; set; }

        public string TextBlockNummer { get; set; }

        internal string AsDSatz(string artikelNummer)
        {
            // The output puts Textzeile before TextBlockNummer, the reverse of their order in the
            // input record.
            var items = new List<string>(new[]{ "D", "N", artikelNummer, $"{Zeilennummer:00}", Kennzeichen, Textzeile, TextBlockNummer });

            return string.Join(";", items);
        }
    }
}
