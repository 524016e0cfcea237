/*
 * Holds one long-text line and writes it as a T line, padding ZeilenNummer to two digits so 3
 * becomes "03", and adds a trailing empty field.
 */
using System.Collections.Generic;

namespace Talrovel.Core.Datanorm.Converter
{
    class LangText
    {
        public string TextNummer { get; internal set; }

        public int Merker { get; internal set; }

        public int ZeilenNummer { get; internal set; }

        public string Textzeile { get; internal set; }

        public string AsD5()
        {
            var items = new List<string>(new[] { "T", "N", TextNummer, $"{Merker}", $"{ZeilenNummer:D2}", Textzeile, "" });

            return string.Join(";", items);
        }
    }
}
