/*
 * Reads a semicolon-separated price file, turns each usable P line into an article number and a
 * price, and writes changed prices back through the repository. ImportFile parses every line first
 * by materialising the lazy GetPriceUpdates sequence, and only then calls SavePriceUpdates. Both
 * phases therefore report through the same progress indicator one after the other. A line that
 * fails to parse adds an error message to the message collection and does not stop the import.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Datanorm.Contracts;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm5
{
    public class PreisImportFilter
    {
        private readonly IDatanormRepository _datanormRepository;
        private readonly IMessageCollection _messageCollection;
        private readonly IProgressIndicator _progressIndicator;

        public PreisImportFilter(IDatanormRepository datanormRepository, IProgressIndicator progressIndicator, IMessageCollection messageCollection)
        {
            _datanormRepository = datanormRepository;
            _progressIndicator = progressIndicator;
            _messageCollection = messageCollection;
        }

        public int ImportFile(string filename, string herstellerId)
        {
            var lines = File.ReadAllLines(filename);
            var priceUpdates = GetPriceUpdates(lines).ToArray();
           return SavePriceUpdates(priceUpdates, herstellerId);
        }

        /// <summary>
        /// Lazy iterator: StartWork runs only when enumeration begins, not when the method is
        /// called. Progress counts every line, including skipped ones. Lines whose first field is
        /// not P, or that have fewer than five fields, produce nothing. Example: "P;A;4711;x;1250"
        /// gives ArtikelNr 4711 and Preis 12.50. "P;4711;x;x;1250" gives the same result, because
        /// the article number is taken from field 1 when that field is neither A nor P.
        /// </summary>
        internal IEnumerable<PriceUpdate> GetPriceUpdates(string[] lines)
        {
            _progressIndicator.StartWork("Preisänderungen einlesen...", lines.Length);

            for (var i = 0; i < lines.Length; i++)
            {
                _progressIndicator.ProgressValue++;
                var satz = lines[i].Split(';');
                if (satz[0] != "P")
                    continue;

                if (satz.Length < 5)
                    continue;

                var priceUpdate = new PriceUpdate();

                try
                {

                    if (satz[1] == "A" || satz[1] == "P")
                    {
                        priceUpdate.ArtikelNr = satz[2];
                        // With the invariant culture a dot is the decimal separator, and the value
                        // is read as hundredths, so 1250 becomes 12.50.
                        priceUpdate.Preis = Convert.ToDecimal(satz[4], CultureInfo.InvariantCulture) / 100;
                    }
                    else
                    {
                        priceUpdate.ArtikelNr = satz[1];
                        priceUpdate.Preis = Convert.ToDecimal(satz[4], CultureInfo.InvariantCulture) / 100;
                    }
                }
                catch (Exception ex)
                {
                    // i is the zero-based array index, so the first line is reported as Zeile 0;
                    // the faulty line yields no update.
                    _messageCollection.Add(new Message($"Fehler in Zeile {i}: {ex.Message}", "MSG_FehlerBeimPreisImport", MessageLevel.Error));
                    continue;
                }

                yield return priceUpdate;
            }
        }

        /// <summary>
        /// Looks up each article by manufacturer and article number. Unknown articles are skipped,
        /// and only prices that differ are assigned. The result is whatever the repository's
        /// SaveChanges returns.
        /// </summary>
        internal int SavePriceUpdates(PriceUpdate[] priceUpdates, string herstellerId)
        {
            _progressIndicator.StartWork("Preisänderungen speichern...", (int)(priceUpdates.Length*1.1));

            for (var i = 0; i < priceUpdates.Length; i++)
            {
                _progressIndicator.ProgressValue++;
                var priceUpdate = priceUpdates[i];
                var artikel = _datanormRepository.TryGetArtikel(new DatanormLink(herstellerId, priceUpdate.ArtikelNr));

                if (artikel != null && artikel.Preis != priceUpdate.Preis)
                {
                    artikel.Preis = priceUpdate.Preis;
                }               
            }

            return _datanormRepository.SaveChanges();

        }
    }

    internal class PriceUpdate
    {
        public string ArtikelNr { get; set; }

        public decimal Preis { get; set; }
    }
}
