/*
 * Holds one article built from the semicolon-separated A, B and D input records that share its
 * article number, and writes it back out as output lines. Each Load method splits one record and
 * fills its own set of properties, so several records can fill one article in any order. A later
 * record of the same kind overwrites earlier values, while D records append dimension lines. AsD5
 * then emits the A line, one D line per stored dimension line, and a G line when Bild is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Talrovel.Core.Datanorm.Converter
{
    public class Artikel
    {
        /// <summary>
        /// Backing field for Warengruppe, which the setter normalises.
        /// </summary>
        private string _warengruppe;

        public string ArtikelNummer { get; set; }

        public int Textkennezeichen { get; set; }

        public string KurzText1 { get; set; }

        public string KurzText2 { get; set; }

        public int Preiskennzeichen { get; set; }

        public int PreisEinheit { get; set; }

        public string Mengeneinheit { get; set; }

        public Decimal? Preis { get; set; }

        public string RabattGruppe { get; set; }

        public string WarenhauptGruppe { get; set; }

        public string Langtextschluessel { get; set; }



        #region Satz B

        public string Matchcode { get; set; }

        public string AlternativArtikelnummer { get; set; }

        public string Katalogseite { get; set; }

        public string EanNummer { get; set; }

        public string Anbindungsnummer { get; set; }

        public string Warengruppe
        {
            get => _warengruppe;
            // A field holding a single space is stored as an empty string, so the A line carries
            // an empty field for it rather than a space.
            set => _warengruppe = value == " " ? "" : value;
        }

        public int Kostenart { get; set; }

        public int? Verpackungsmenge { get; set; }

        public string ReverenznummerErstellerkuerzel { get; set; }

        public string Reverenznummer { get; set; }

        #endregion

        /// <summary>
        /// Filled only by LoadD4D, in arrival order, and AsD5 writes the lines in that same order.
        /// </summary>
        public List<Dimensionierungssatz> Dimensionierungssätze { get; }

        /// <summary>
        /// Holds only the file name of the copied image, set by the converter from the graphic
        /// list. An empty value suppresses the G line.
        /// </summary>
        public String Bild { get; internal set; }

        public Artikel()
        {
            Dimensionierungssätze = new List<Dimensionierungssatz>();
        }

        public void LoadD4A(string record)
        {
            var items = record.Split(';');
            ArtikelNummer = items[2];
            // Integer division keeps the tens and drops the units, so "30" and "35" both give 3.
            Textkennezeichen = int.Parse(items[3]) / 10;
            KurzText1 = items[4];
            KurzText2 = items[5];
            Preiskennzeichen = int.Parse(items[6]);
            PreisEinheit = int.Parse(items[7]);
            Mengeneinheit = items[8];

            // Preis stays null when the field is empty or not an integer. The field holds
            // hundredths, so "12345" becomes 123.45.
            if (!String.IsNullOrEmpty(items[9]) && int.TryParse(items[9], out var wert))
            {
                Preis = wert / 100M;
            }

            RabattGruppe = items[10];
            WarenhauptGruppe = items[11];
            Langtextschluessel = items[12];
        }

        public void LoadD4B(string record)
        {
            var items = record.Split(';');
            ArtikelNummer = items[2];
            Matchcode = items[3];
            AlternativArtikelnummer = items[4];
            Katalogseite = items[5];
            EanNummer = items[9];
            Anbindungsnummer = items[10];
            Warengruppe = items[11];
            // A blank or whitespace-only field gives 0 instead of a parse exception.
            Kostenart = string.IsNullOrEmpty(items[12].Trim()) ? 0 : int.Parse(items[12]);

            if (!String.IsNullOrWhiteSpace(items[13]))
            {
                // Stays null for a blank field, and AsD5ASatz then writes an empty field for it.
                Verpackungsmenge = int.Parse(items[13]);
            }

            ReverenznummerErstellerkuerzel = items[14];
            Reverenznummer = items[15];

        }

        public void LoadD4D(string record)
        {
            var items = record.Split(';');
            Dimensionierungssatz d1 = new Dimensionierungssatz()
            {
                Zeilennummer = int.Parse(items[3]),
                Kennzeichen = items[4],
                TextBlockNummer = items[5],
                Textzeile = items[6]
            };
            Dimensionierungssätze.Add(d1);

            // One D input record can carry two dimension lines. The second is taken only when its
            // line-number field is present.
            if (items[7] != string.Empty)
            {
                Dimensionierungssatz d2 = new Dimensionierungssatz()
                {
                    Zeilennummer = int.Parse(items[7]),
                    Kennzeichen = items[8],
                    TextBlockNummer = items[9],
                    Textzeile = items[10]
                };
                Dimensionierungssätze.Add(d2);
            }
        }

        public string AsD5ASatz()
        {
            const int rundung = 100;
            var items = new List<string>();
            items.Add("A");
            items.Add("N");
            items.Add(ArtikelNummer);
            items.Add(KurzText1);
            items.Add(KurzText2);
            items.Add(Mengeneinheit);
            items.Add($"{Preiskennzeichen}");
            // PreisEinheit is used as a power of ten: 0 gives "1", and 2 gives "100".
            items.Add($"{(int)Math.Pow(10, PreisEinheit)}");
            // Scales the price back to hundredths, so 123.45 gives "12345". A null Preis makes the
            // whole expression null and yields an empty field.
            items.Add($"{Preis * rundung:0}");
            items.Add(RabattGruppe);
            items.Add(WarenhauptGruppe);
            items.Add(Warengruppe);
            items.Add(Matchcode);
            items.Add("");
            items.Add(AlternativArtikelnummer);
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add(EanNummer);
            
            // The article number appears a second time in the A line, here as well as in the third
            // field.
            items.Add(ArtikelNummer);

            // A null Verpackungsmenge formats as an empty string.
            items.Add(Verpackungsmenge.ToString());
            items.Add(Katalogseite);
            items.Add($"{Textkennezeichen}");
            items.Add(Langtextschluessel);
            items.Add($"{Kostenart}"); ;
            items.Add("");
            items.Add(ReverenznummerErstellerkuerzel);
            items.Add(Reverenznummer);
            items.Add("");
            return string.Join(";", items);
        }
        public string AsD5GSatz()
        {
            var items = new List<string>();
            items.Add("G");
            items.Add("N");
            items.Add(ArtikelNummer);
            items.Add("01");
            items.Add("1A");
            items.Add(Path.GetFileNameWithoutExtension(Bild));
            // Substring drops the leading dot, so "foto.jpg" gives the fields "foto" and "jpg".
            items.Add(Path.GetExtension(Bild).Substring(1));
            items.Add("");
            return string.Join(";", items);
        }

        /// <summary>
        /// Yields this article's lines lazily: the A line first, then its D lines, then the G line
        /// if there is one.
        /// </summary>
        internal IEnumerable<string> AsD5()
        {
            yield return AsD5ASatz();
            foreach (var d in Dimensionierungssätze)
            {
                yield return d.AsDSatz(ArtikelNummer);
            }

            if (!string.IsNullOrEmpty(Bild))
            {
                yield return AsD5GSatz();
            }
        }
    }
}
