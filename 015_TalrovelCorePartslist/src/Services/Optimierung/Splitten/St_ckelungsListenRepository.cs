/*
 * Loads splitting lists from files and indexes them by the Datanorm link of each product they
 * contain, so TryGetStückelungsListe finds the list for a product. Both constructors end in
 * Initialize, which checks every entry and collects all problems before throwing one exception, so
 * an instance only exists when every entry names a manufacturer and article and each product
 * appears once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Microsoft.Practices.Unity;

namespace Talrovel.Core.Partslist.Services.Optimierung.Splitten
{
    internal class StückelungsListenRepository
    {
        #region Properties

        public StückelungsListenVonDatei[] StückelungsListenDateien { get; private set; }

        #endregion

        #region Fields

        private readonly Dictionary<DatanormLink, StückelungsListe> _produktStückelungslisten =
            new Dictionary<DatanormLink, StückelungsListe>();

        #endregion


        /// <summary>
        /// Unity selects this constructor when resolving; it reads every file in full during
        /// construction.
        /// </summary>
        [InjectionConstructor]
        public StückelungsListenRepository(string[] stückelungsDateiNamen)
        {
            var stückelungsListenDateien = new List<StückelungsListenVonDatei>();
            foreach (var stückelungsDatei in stückelungsDateiNamen)
            {
                var stückelungsListen = StückelungsListenReader.LoadStückelungsListenFromXmlFile(stückelungsDatei).ToArray();
                stückelungsListenDateien.Add(new StückelungsListenVonDatei(stückelungsDatei, stückelungsListen));
            }

            Initialize(stückelungsListenDateien);
        }

        /// <summary>
        /// Wraps the given lists as one pseudo-file so the same checks apply.
        /// </summary>
        internal StückelungsListenRepository(IEnumerable<StückelungsListe> stückelungsListen)
        {
            var stückelungsListenDateien = new []
            {
                new StückelungsListenVonDatei("UnitTestDummyDatei", stückelungsListen.ToArray())
            };

            Initialize(stückelungsListenDateien);
        }

        private void Initialize(IEnumerable<StückelungsListenVonDatei> stückelungsListenDateien)
        {
            StückelungsListenDateien = stückelungsListenDateien.ToArray();

            var fehler = new List<string>();
            foreach (var datei in StückelungsListenDateien)
            {
                foreach (var stückelungsListe in datei.StückelungsListen)
                {
                    foreach (var stückelung in stückelungsListe.Stückelung)
                    {
                        // A missing manufacturer is reported before the article id is looked at,
                        // so an entry lacking both yields only the manufacturer message.
                        if (string.IsNullOrWhiteSpace(stückelung.Hersteller))
                        {
                            fehler.Add($"Stücklisten-Splitregel: Hersteller-Angabe fehlt in Stückelungslisten-Produkt von Datei '{datei.StückelungsListenDatei}'.");
                        }
                        else if (string.IsNullOrWhiteSpace(stückelung.ArtikelId))
                        {
                            fehler.Add($"Stücklisten-Splitregel: ArtikelId-Angabe fehlt in Stückelungslisten-Produkt von Datei '{datei.StückelungsListenDatei}'.");
                        }
                        else
                        {
                            var produkt = new DatanormLink(stückelung.Hersteller, stückelung.ArtikelId);
                            try
                            {
                                // Dictionary.Add throws ArgumentException on a key already
                                // present, which is how a product listed twice, in one list or
                                // across lists, is reported; the first list stays mapped.
                                _produktStückelungslisten.Add(produkt, stückelungsListe);
                            }
                            catch (ArgumentException)
                            {
                                fehler.Add(string.Format(
                                    "Stücklisten-Splitregel: das Produkt '{0}' kommt in mehr als einer Stückelungsliste vor. ",
                                    produkt) + "Datei: '" + datei.StückelungsListenDatei + "'");
                            }
                        }
                    }
                }
            }

            if (fehler.Any())
            {
                // All messages are joined by newlines into a single exception, so a caller sees
                // every problem at once.
                throw new Exception(string.Join("\n", fehler));
            }
        }

        public StückelungsListe TryGetStückelungsListe(DatanormLink datanormLink)
        {
            StückelungsListe stückelungsListe;
            // Returns null for a product with no splitting list.
            return _produktStückelungslisten.TryGetValue(datanormLink, out stückelungsListe) ? stückelungsListe : null;
        }
    }
}
