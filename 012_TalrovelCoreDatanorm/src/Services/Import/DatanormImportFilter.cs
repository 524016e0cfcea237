/*
 * Imports a set of Datanorm files for one manufacturer into a database through DatanormDbContext.
 * The manufacturer is first removed and saved in its own context, then recreated in a second one.
 * Record processors for the version of the first non-.wrg file are found by reflection and
 * registered by their record letter in _satzarten, a dictionary that each processor also receives.
 * Each line is dispatched by its first character to a processor that collects parsed records.
 * Product groups are stored first; articles, texts, dimensions, service records and graphics are
 * then linked and saved together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Extensions;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Datanorm.Services.Import.Datanorm4;
using Talrovel.Core.Datanorm.Services.Import.Datanorm5;
using Devart.Data.SQLite;

namespace Talrovel.Core.Datanorm.Services.Import
{
    public class DatanormImportfilter
    {
        private Dictionary<string, SatzartProzessor> _satzarten;
        private int _aktuelleZeile;
        private int _anzahlZeilen;

        /// <summary>
        /// Builds the connection string by appending the file name and returns the connection
        /// unopened.
        /// </summary>
        public SQLiteConnection CreateConnection(string fileName)
        {
            return new SQLiteConnection("Data Source=" + fileName + ";FailIfMissing = False");
        }

        /// <summary>
        /// Version 5 files start with "V;050;"; otherwise characters 123 and 124 of the first line
        /// must begin with "04" for version 4. Every failure is rewrapped into one
        /// DatanormException carrying the original message. This includes an empty file, a first
        /// line shorter than 125 characters, and the invalid-file exception thrown inside the try.
        /// </summary>
        public static DatanormFileVersion GetFileVersion(string importFileName)
        {
            try
            {

                using (var sr = new StreamReader(importFileName))
                {
                    var firstLine = sr.ReadLine();
                    if (firstLine.StartsWith("V;050;"))
                        return DatanormFileVersion.Version5;
                    if (firstLine.Substring(123, 2).StartsWith("04"))
                        return DatanormFileVersion.Version4;
                    throw new DatanormException($"Die Datei {importFileName} ist keine gültige Datanorm Datei.");
                }
            }
            catch (Exception ex)
            {
                throw new DatanormException($"Die Versionsnummer der Datanorm Datei konnte nicht ermittelt werden. (Ursache: {ex.Message})");
            }
        }

        /// <summary>
        /// The query is lazy, so processors are created only when it is enumerated. Each
        /// non-abstract SatzartProzessor type in this assembly is instantiated through its
        /// parameterless constructor and kept only if its Version equals the file's version.
        /// </summary>
        public IEnumerable<SatzartProzessor> GetSatzarten(string importFileName)
        {
            if (!File.Exists(importFileName))
                throw new DatanormException($"Die Datei '{importFileName}' kann nicht importiert werden, da sie nicht gefunden wurde.");

            var version = GetFileVersion(importFileName);
            return from type in Assembly.GetExecutingAssembly().GetTypes()
                   where typeof(SatzartProzessor).IsAssignableFrom(type) && !type.IsAbstract
                   select Activator.CreateInstance(type) as SatzartProzessor
                into sa
                   where sa.Version == version
                   select sa;
        }

        public int ImportFiles(string[] datanormFileNames, string databaseFileName, string herstellerId)
        {
            // An empty list deletes and imports nothing and returns 0.
            if (datanormFileNames.Length == 0)
                return 0;

            // Deleting in a separate, saved context means the second context starts without
            // tracked entities of the old manufacturer.
            using (var dnContext = new DatanormDbContext(databaseFileName))
            {
                dnContext.Database.CreateIfNotExists();
                Console.WriteLine($"Lösche Hersteller '{herstellerId}'...");
                LöscheHersteller(dnContext, herstellerId);
                dnContext.SaveChanges();                
            }

            using (var dnContext = new DatanormDbContext(databaseFileName))
            {
                var hersteller = ImportHersteller(dnContext, herstellerId);

                var warengruppenFiles = datanormFileNames.Where(filename =>
                    string.Equals(Path.GetExtension(filename), ".wrg", StringComparison.InvariantCultureIgnoreCase)).ToArray();

                // At least one non-.wrg file is required, because First() below throws on an empty
                // sequence. The version of that first file decides which processors are
                // registered.
                var datanormFilenames = datanormFileNames.Except(warengruppenFiles).ToArray();

                RegistriereSatzarten(GetSatzarten(datanormFilenames.First()));

                var version = GetFileVersion(datanormFilenames.First());

                // New group ids continue after the highest stored WarengruppeId, or after 0 for an
                // empty table; with a stored maximum of 40, the next group gets 41.
                var warengruppenStartId = dnContext.Warengruppen.Max(w => (long?)w.WarengruppeId) ?? 0;
                var S = _satzarten["S"] as SatzartSProzessorVersion5;
                (S).SetWarengruppenStartId(warengruppenStartId);

                Console.WriteLine("Importiere Warengruppen...");
                foreach (var importFilename in warengruppenFiles)
                    ImportWarengruppenFile(importFilename, dnContext, herstellerId);

                // Without .wrg files, a single placeholder group "<ohne>" is added, which
                // ErgänzeArtikelDaten falls back to for articles lacking a main group.
                if (!warengruppenFiles.Any())
                {
                    ((SatzartSProzessorVersion5)S).DatenSätze.Add(new Warengruppe
                    {
                        HerstellerId = herstellerId,
                        Hersteller = hersteller,
                        KurzBezeichnung = "<ohne>",
                        Bezeichnung = "<ohne>",
                        WarengruppeId = ++warengruppenStartId
                    });
                }

                // Groups are added and saved before any article file is read.
                AddWarengruppenRecords(dnContext);
                dnContext.SaveChanges();

                foreach (var importFilename in datanormFilenames)
                {
                    Console.WriteLine($"Importiere Datanorm Datei '{importFilename}'...");
                    // Every file must have the same version as the first, because the registered
                    // processors are version specific.
                    if (GetFileVersion(importFilename) != version)
                        throw new DatanormException(
                            "Es können nicht zwei unterschiedliche Datanormversionen zu einem Hersteller importiert werden.");
                    ImportRecords(importFilename, hersteller, null);
                }

                // Links and adds the collected records. The single SaveChanges below writes them
                // all, including the Langtextnummer changes made in ValidiereLangtexte.
                AddRecords(dnContext, hersteller);

                try
                {
                    return dnContext.SaveChanges();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    throw;
                }
            }
        }

        private void AddRecords(DatanormDbContext datanormDbContext, Hersteller hersteller)
        {
            // ToDictionary throws on a repeated ArtikelNr. The A and S processors must be
            // registered, because they are indexed directly, while the other record types are
            // checked first and are optional.
            var artikels = _satzarten["A"].DatenSätze.OfType<Artikel>().ToDictionary(a => a.ArtikelNr, a => a);
            var artikelListe = artikels.Values.ToArray();
            var warengruppen = _satzarten["S"].DatenSätze.OfType<Warengruppe>().ToArray();

            // Group ids are set before the articles are added. The langtext dictionary returned by
            // VerarbeiteLangTexte feeds the final validation.
            ErgänzeArtikelDaten(hersteller, artikels, warengruppen);

            datanormDbContext.Artikel.AddRange(artikelListe);

            VerarbeiteDimensionierungsSätze(datanormDbContext, artikels);

            var langTexte = VerarbeiteLangTexte(datanormDbContext);

            VerarbeiteLeistungsSätze(datanormDbContext, artikels);

            VerarbeiteGraphicSätze(datanormDbContext, artikelListe);

            ValidiereLangtexte(artikelListe, langTexte);
        }

        private static void ValidiereLangtexte(Artikel[] artikels, Dictionary<string, Langtext> langTexte)
        {
            // An article whose Langtextnummer has no matching T record has that number cleared
            // with a console warning instead of failing the import.
            foreach (var artikel in artikels.Where(a => !String.IsNullOrEmpty(a.Langtextnummer)))
            {
                if (!langTexte.ContainsKey(artikel.Langtextnummer))
                {
                    Console.WriteLine("Warnung: Der Langtext mit der Nummer {0} zu Artikelnummer {1} existiert nicht und wurde entfernt.", artikel.Langtextnummer, artikel.ArtikelNr);
                    artikel.Langtextnummer = null;
                }
            }
        }

        private void VerarbeiteGraphicSätze(DatanormDbContext datanormDbContext, Artikel[] artikels)
        {
            if (!_satzarten.ContainsKey("G"))
                return;

            var graphics = _satzarten["G"].DatenSätze.OfType<Graphic>().ToArray();
            datanormDbContext.Graphic.AddRange(graphics);
            foreach (var artikel in artikels)
            {
                // Each article gets at most one graphic: the first whose GraphicId equals its
                // Anbindnummer.
                artikel.Graphics.AddRange(graphics.Where(g => g.GraphicId == artikel.Anbindnummer).Take(1));
            }
        }

        private void VerarbeiteLeistungsSätze(DatanormDbContext datanormDbContext, Dictionary<string, Artikel> artikels)
        {
            if (!_satzarten.ContainsKey("C"))
                return;

            var leistungsSätze = _satzarten["C"].DatenSätze.OfType<LeistungsSatz>().ToArray();

            // All service records are added, including those without a matching article; matched
            // articles get the record as their LeistungsSatz.
            datanormDbContext.LeistungsSatz.AddRange(leistungsSätze);
            foreach (var leistungsSatz in leistungsSätze)
            {
                Artikel artikel;
                artikels.TryGetValue(leistungsSatz.ArtikelNr, out artikel);
                if (artikel != null)
                    artikel.LeistungsSatz = leistungsSatz;
            }
        }

        private Dictionary<string, Langtext> VerarbeiteLangTexte(DatanormDbContext datanormDbContext)
        {
            var langTexteDict = new Dictionary<string, Langtext>();
            if (!_satzarten.ContainsKey("T"))
                return langTexteDict;

            // Every repeat is listed, so a key seen three times appears twice in the message.
            // Texts are added only if no key repeats.
            var doppelteKeys = new List<string>();
            var langtexte = _satzarten["T"].DatenSätze.OfType<Langtext>();
            foreach (var langtext in langtexte)
            {
                if (langTexteDict.ContainsKey(langtext.LangtextNr))
                    doppelteKeys.Add(langtext.LangtextNr);
                else
                {
                    langTexteDict.Add(langtext.LangtextNr, langtext);
                }
            }

            if (doppelteKeys.Any())
                throw new DatanormException("Fehler beim Import der Langtexte. Überprüfen Sie die Langtexte auf eindeutige Schlüssel. Folgende Schlüssel existieren mehrfach: " + String.Join("; ", doppelteKeys));

            datanormDbContext.Langtext.AddRange(langTexteDict.Values);
            return langTexteDict;
        }

        private void VerarbeiteDimensionierungsSätze(DatanormDbContext datanormDbContext, Dictionary<string, Artikel> artikels)
        {
            if (!_satzarten.ContainsKey("D"))
                return;
            var dimensionsSätze = _satzarten["D"].DatenSätze.OfType<DimensionsSatz>().ToArray();
            // Each dimension record must belong to a collected article; otherwise the import stops
            // with a DatanormException.
            foreach (var datenSatz in dimensionsSätze)
            {
                Artikel artikel;
                artikels.TryGetValue(datenSatz.ArtikelNr, out artikel);
                datenSatz.Artikel = artikel ?? throw new DatanormException($"Fehler beim Import der Dimensionssätze. ArtikelNr {datenSatz.ArtikelNr} nicht gefunden.");
            }

            datanormDbContext.DimensionsSätze.AddRange(dimensionsSätze);
        }

        private void ErgänzeArtikelDaten(Hersteller hersteller, Dictionary<string, Artikel> artikels,
            Warengruppe[] warengruppen)
        {
            // Runs only when the A processor is the version 4 one with its article-to-main-group
            // map; for any other processor the method returns at once.
            var mapArtikelToWarenHauptgruppe = (_satzarten["A"] as SatzartAProzessorVersion4)?.ArtikelToWarenHauptgruppe;

            if (mapArtikelToWarenHauptgruppe == null)
                return;

            var artikelErgänzungen = _satzarten["B"].DatenSätze.OfType<ArtikelErgänzung>().ToArray();
            foreach (var artikelNummer in artikels.Keys)
            {
                var artikel = artikels[artikelNummer];

                // SingleOrDefault throws when more than one B record carries the same article
                // number.
                var artikelErgänzung =
                    artikelErgänzungen.SingleOrDefault(ergänzung => ergänzung.ArtikelNr == artikelNummer);

                var warenhauptgruppe = mapArtikelToWarenHauptgruppe[artikel];
                var warengruppe = artikelErgänzung?.WarengrupenBezeichnung;

                long? warengruppenId;

                // An article without a main group gets the id of the "<ohne>" group, looked up
                // with a null subgroup.
                if (warenhauptgruppe != null)
                    warengruppenId = warengruppen.GetWarengruppenId(hersteller.HerstellerId, warenhauptgruppe,
                                                                      warengruppe);
                else 
                    warengruppenId = warengruppen.GetWarengruppenId(hersteller.HerstellerId, "<ohne>", null);
                

                artikel.WarengruppeId = warengruppenId;
            }
        }

        private void AddWarengruppenRecords(DatanormDbContext datanormDbContext)
        {
            // Adds every group the S processor has collected so far, whether from .wrg files or
            // the placeholder.
            if (!_satzarten.ContainsKey("S"))
                return;
            var record = _satzarten["S"].DatenSätze.OfType<Warengruppe>().ToArray();

            datanormDbContext.Warengruppen.AddRange(record);
        }

        /// <summary>
        /// Only marks the manufacturer for removal, and a missing manufacturer is ignored; the
        /// caller saves.
        /// </summary>
        private void LöscheHersteller(DatanormDbContext datanormDbContext, string herstellerId)
        {
            var hersteller = datanormDbContext.Hersteller.Find(herstellerId);
            if (hersteller == null)
                return;
            datanormDbContext.Hersteller.Remove(hersteller);
        }

        /// <summary>
        /// The name is switched to .wrg, so passing a data file imports the product group file
        /// beside it, if present. After reading, each subgroup is linked to the first top-level
        /// group whose short name equals its recorded main group number, and First throws if none
        /// exists. The candidates are all groups the S processor has collected so far, excluding
        /// this file's subgroups.
        /// </summary>
        public void ImportWarengruppenFile(string importFilename, DatanormDbContext datanormDbContext,
            string herstellerId)
        {
            var warengruppenFile = Path.ChangeExtension(importFilename, ".wrg");
            if (!File.Exists(warengruppenFile))
                return;

            var hersteller = ImportHersteller(datanormDbContext, herstellerId);
            var warengruppen = new Dictionary<Warengruppe, string>();

            ImportRecords(importFilename, hersteller, warengruppen);
            var remainingWarengruppen = _satzarten["S"].DatenSätze.OfType<Warengruppe>().Except(warengruppen.Keys)
                .ToArray();

            foreach (var childWithParent in warengruppen)
            {
                var parentWarengruppe =
                    remainingWarengruppen.First(
                        w => !w.ParentWarengruppeId.HasValue && w.KurzBezeichnung == childWithParent.Value);

                childWithParent.Key.ParentWarengruppeId = parentWarengruppe.WarengruppeId;
            }
        }

        /// <summary>
        /// Finds the manufacturer by key, or creates it and saves at once, so it exists in the
        /// database before records referencing it are added.
        /// </summary>
        private Hersteller ImportHersteller(DatanormDbContext datanormDbContext, string herstellerId)
        {
            var hersteller = datanormDbContext.Hersteller.Find(herstellerId);
            if (hersteller == null)
            {
                hersteller = new Hersteller { HerstellerId = herstellerId };
                datanormDbContext.Hersteller.Add(hersteller);
                datanormDbContext.SaveChanges();
            }
            return hersteller;
        }

        private void ImportRecord(string record, Hersteller hersteller, object context)
        {
            // Empty lines are skipped, and letters without a registered processor are ignored.
            if (record.Length < 1)
                return;

            var satzart = record.Substring(0, 1);

            if (_satzarten.ContainsKey(satzart))
                _satzarten[satzart].ImportRecord(record, hersteller, context);
        }

        private void ImportRecords(string fileName, Hersteller hersteller, object context)
        {
            if (!File.Exists(fileName))
                throw new DatanormException("Kann Datei " + fileName + " nicht öffnen");

            // Reads the whole file in code page 850. The loop starts at index 1, skipping the
            // header line that GetFileVersion examines.
            var lines = File.ReadAllLines(fileName, Encoding.GetEncoding(850));
            _anzahlZeilen = lines.Length;

            _aktuelleZeile = 1;
            while (_aktuelleZeile < _anzahlZeilen)
            {
                var record = lines[_aktuelleZeile];
                try
                {
                    ImportRecord(record, hersteller, context);
                }
                catch (Exception e)
                {
                    // Any processor failure aborts the file; the message includes the zero-based
                    // line index and the raw record.
                    throw new DatanormException(string.Format("Fehler '{0}' beim Importieren von Zeile {1} aus Datei {2}." +
                                                              "({3})", e.Message, _aktuelleZeile, fileName, record));
                }
                _aktuelleZeile++;
            }
        }

        /// <summary>
        /// Each call replaces the dictionary, dropping earlier processors and their collected
        /// records. All processors share this dictionary through Satzarten, and a record letter
        /// registered twice makes Add throw.
        /// </summary>
        private void RegistriereSatzarten(IEnumerable<SatzartProzessor> handler)
        {
            _satzarten = new Dictionary<string, SatzartProzessor>();
            foreach (var satzartProzessor in handler)
            {
                satzartProzessor.Satzarten = _satzarten;
                _satzarten.Add(satzartProzessor.SatzArt, satzartProzessor);
            }
        }

    }
}
