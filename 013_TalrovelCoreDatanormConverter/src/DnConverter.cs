/*
 * Converts a semicolon-separated input file, read as code page 850, into an output file in the
 * same code page, and can attach article images from a separate list. The constructor does all the
 * reading. LoadD4 first fills the article dictionary, the text lines and the goods groups.
 * LoadGraphics runs only after that, because it assigns images only to article numbers already in
 * the dictionary. SaveAsD5 writes the header, each article with its lines, all text lines, all
 * groups and a closing count record, and can also write a log of articles without an image or
 * price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Talrovel.Core.Datanorm.Converter
{
    public class DnConverter
    {
        /// <summary>
        /// The converted header line, which stays null when the input has no V line.
        /// </summary>
        private string _vorlaufdaten;

        /// <summary>
        /// Keyed by article number, so the A, B and D records for one article merge into one
        /// object.
        /// </summary>
        readonly Dictionary<string, Artikel> _artikel = new Dictionary<string, Artikel>();
        readonly List<LangText> _langTexte = new List<LangText>();
        private readonly List<Warengruppe> _warengruppe = new List<Warengruppe>();
        private readonly Encoding _encoding;

        public DnConverter(string datanormFile, string graphicFile = null)
        {
            _encoding = Encoding.GetEncoding(850);
            LoadD4(datanormFile);
            if (graphicFile != null)
            {
                LoadGraphics(graphicFile);
            }
        }
        
        /// <summary>
        /// Each line holds an article number and an image path relative to a Bilder folder next to
        /// the list file. Images are copied into a BilderNeu folder beside it, which is created if
        /// absent, and the article gets the new file name.
        /// </summary>
        private void LoadGraphics(string graficFile)
        {
            var lines = File.ReadAllLines(graficFile);
            Dictionary<string, string> bildPfade = new Dictionary<string, string>();

            string quellPfad = Path.Combine(Path.GetDirectoryName(graficFile), "Bilder");
            string targetPath = Path.Combine(Path.GetDirectoryName(graficFile), "BilderNeu");
            if (!Directory.Exists(targetPath))
            {
                Directory.CreateDirectory(targetPath);
            }

            foreach (var textZeile in lines)
            {
                var items = textZeile.Split(';');
                var artikelNummer = items[0];
                var bild = items.Length >= 2 ? items[1] : null;
                // Lines without an image, and lines for articles not found in the input, are
                // ignored.
                if (items.Length >= 2 && !String.IsNullOrEmpty(bild) && _artikel.ContainsKey(artikelNummer))
                {
                    var quelldatei = Path.Combine(quellPfad, bild);
                    var neuerPfad = Path.Combine(targetPath, Path.GetFileName(bild));
                    // bildPfade maps each source path to its chosen target, so an image shared by
                    // several articles is copied once and every one of them reuses that target
                    // name.
                    if (bildPfade.ContainsKey(quelldatei))
                    {
                        neuerPfad = bildPfade[quelldatei];
                    }
                    else
                    {
                        // Different source images with the same file name get distinct target names.
                        var zaehler = 1;
                        // Names are compared without regard to case: when x.jpg is already taken,
                        // the next one becomes x_1.jpg, then x_2.jpg.
                        while (bildPfade.Values.Any(p => string.Equals(p, neuerPfad, StringComparison.OrdinalIgnoreCase)))
                        {
                            neuerPfad = Path.Combine(targetPath, Path.GetFileNameWithoutExtension(bild) + "_" + zaehler++ + Path.GetExtension(bild));
                        }

                        // A missing source file is not copied, but its target name is still
                        // recorded and given to the article.
                        if (File.Exists(quelldatei))
                        {
                            File.Copy(quelldatei, neuerPfad, true);
                        }

                        bildPfade.Add(quelldatei, neuerPfad);
                    }

                    _artikel[artikelNummer].Bild = Path.GetFileName(neuerPfad);
                }
            }
        }

        private void LoadD4(string datanormFile)
        {
            foreach (var line in File.ReadAllLines(datanormFile, _encoding))
            {
                var items = line.Split(';');
                // The header record is recognised by its first character. A blank line has none and
                // goes to the default case below, like any other line of at most one character.
                if (items[0].FirstOrDefault() == 'V')
                {
                    _vorlaufdaten = ConvertV(line, datanormFile);
                }else if (items.Length > 1 && items[1] == "L")
                {
                    continue;
                }
                else
                {
                    Artikel artikel;
                    switch (items[0].FirstOrDefault())
                    {
                        // A, B and D records look up or create the article under the number in
                        // their third field, so their order in the file does not matter.
                        case 'A':
                            if (_artikel.ContainsKey(items[2]))
                            {
                                artikel = _artikel[items[2]];
                            }
                            else
                            {
                                artikel = new Artikel();
                                _artikel.Add(items[2], artikel);
                            }
                            artikel.LoadD4A(line);
                            break;
                        case 'B':
                            if (_artikel.ContainsKey(items[2]))
                            {
                                artikel = _artikel[items[2]];
                            }
                            else
                            {
                                artikel = new Artikel();
                                _artikel.Add(items[2], artikel);
                            }
                            artikel.LoadD4B(line);
                            break;
                        case 'D':
                            if (_artikel.ContainsKey(items[2]))
                            {
                                artikel = _artikel[items[2]];
                            }
                            else
                            {
                                artikel = new Artikel();
                                _artikel.Add(items[2], artikel);
                            }

                            artikel.LoadD4D(line);
                            break;
                        case 'T':
                            LoadText(line);
                            break;
                        case 'S':
                            var wareng = new Warengruppe();
                            _warengruppe.Add(wareng);
                            wareng.LoadD4(line);
                            break;
                        default:
                            // An unrecognised line longer than one character after trimming aborts
                            // the whole load.
                            if (line.Trim().Length > 1)
                                throw new Exception("Unbekannter Datensatz!");

                            break;
                    }
                }

            }
        }
        /// <summary>
        /// A T record holds up to two text lines, and each becomes its own LangText with Merker
        /// fixed at 1. The second is added only when its line-number field is not empty.
        /// </summary>
        private void LoadText(string line)
        {
            var items = line.Split(';');
            var langText = new LangText()
            {
                TextNummer = items[2],
                Merker = 1,
                ZeilenNummer = int.Parse(items[4]),
                Textzeile = items[6]
            };
            _langTexte.Add(langText);
            if (!String.IsNullOrEmpty(items[7]))
            {
                var langText2 = new LangText()
                {
                    TextNummer = items[2],
                    Merker = 1,
                    ZeilenNummer = int.Parse(items[7]),
                    Textzeile = items[9]
                };
                _langTexte.Add(langText2);
            }
        }

        /// <summary>
        /// Builds a new header instead of copying the input one. It holds S when the input
        /// extension is .WRG in any case and A otherwise, then the six characters from index 2 of
        /// the input line, a fixed currency and sender, and nine empty fields.
        /// </summary>
        private string ConvertV(string line, string datanormFile)
        {
            var items = new List<string>(new[]
            {
                "V",
                "050",
                string.Compare(Path.GetExtension(datanormFile), ".WRG", StringComparison.CurrentCultureIgnoreCase) == 0
                    ? "S"
                    : "A",
                line.Substring(2,6),
                "EUR",
                "Muster Absender AG",
                "", "", "", "", "", "", "", "", ""
            });
            return string.Join(";", items);
        }

        public void SaveAsD5(string filename, string logFilename = null)
        {
            // The header always comes first, even when it is null.
            var items = new List<string>(new[] { _vorlaufdaten });
            foreach (var artikel in _artikel.Values)
            {
                items.AddRange(artikel.AsD5());
            }

            foreach (var langText in _langTexte)
            {
                items.Add(langText.AsD5());
            }

            foreach (var warengruppe in _warengruppe)
            {
                items.Add(warengruppe.AsD5());
            }

            // The count includes the E line itself: a header plus three records gives Count 4 and
            // writes "E;5;".
            items.Add($"E;{items.Count + 1};");
            File.WriteAllLines(filename, items, _encoding);
            if (!String.IsNullOrEmpty(logFilename))
            {
                WriteLogFile(logFilename);
            }
        }

        void WriteLogFile(string logFilename)
        {
            var items = new List<string>();
            // The total adds articles, individual text lines and groups. D and G lines and the
            // header are not counted.
            items.Add($"{_artikel.Count + _langTexte.Count + _warengruppe.Count} Datensätze insgesamt verabeitet.");
            items.Add($"{_artikel.Count} Artikel gesamt verabeitet.");
            items.Add("==============================================================");
            items.Add("");

            var artikelOhneGraifk = _artikel.Where(a => String.IsNullOrEmpty(a.Value.Bild));
            if (artikelOhneGraifk.Any())
            {
                items.Add($"{artikelOhneGraifk.Count()} Artikel ohne Grafikanbindesatz verabeitet:");
                items.Add("");

                foreach (var a in artikelOhneGraifk)
                {
                    items.Add(a.Value.ArtikelNummer + " - " + a.Value.KurzText1);
                }
            }
            items.Add("");
            items.Add("==============================================================");
            items.Add("");

            // Articles with no price and articles with a price of zero are both listed.
            var artikelOhnePreis = _artikel.Where(a => (a.Value.Preis ?? 0) == 0);
            if (artikelOhnePreis.Any())
            {
                items.Add($"{artikelOhnePreis.Count()} Artikel ohne Preis verabeitet:");
                items.Add("");

                foreach (var a in artikelOhnePreis)
                {
                    items.Add(a.Value.ArtikelNummer + " - " + a.Value.KurzText1);
                }
            }

            File.WriteAllLines(logFilename, items);
        }
    }
}
