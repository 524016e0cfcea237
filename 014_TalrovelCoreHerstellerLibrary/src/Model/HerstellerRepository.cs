/*
 * Loads manufacturer records from HerstellerInfo.xml files found below a Hersteller folder under
 * the given program data path, and answers lookups against them. The list is read, sorted and
 * validated on the first access to HerstellerListe and then cached, so the first call to any
 * lookup method triggers the load. Each record's id is the name of the folder that holds its XML
 * file. Logos are cached on the record itself, with a Default folder's logo used when a
 * manufacturer has none.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Core.HerstellerLibrary.Contracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Talrovel.Core.HerstellerLibrary.Model
{
    public class HerstellerRepository : IHerstellerRepository
    {
        private readonly string _herstellerPath;

        private const string LogoFileName = "Logo.png";
        private const string DefaultHerstellerName = "Default";
        private const string HerstellerInfoFileName = "HerstellerInfo.xml";

        /// <summary>
        /// Null until HerstellerListe is first read; afterwards it holds the loaded records sorted
        /// by Priorität.
        /// </summary>
        private HerstellerInfo[] _herstellerListe;

        public const string NeutraleHerstellerId = "neutral";
        public const string UnbekannterHerstellerName = "unbekannt";

        public IEnumerable<HerstellerInfo> HerstellerListe
        {
            get
            {
                if (_herstellerListe == null)
                {
                    // Load returns a deferred OrderBy; ToArray runs the file reads and the sort
                    // once, so later reads reuse the array.
                    _herstellerListe = Load(_herstellerPath).ToArray();

                    foreach (var herstellerinfo in _herstellerListe)
                    {
                        herstellerinfo.Validate();
                    }
                }
                return _herstellerListe;
            }
        }

        /// <summary>
        /// Only builds the path; no file access happens here.
        /// </summary>
        public HerstellerRepository(string programDataPath)
        {
            _herstellerPath = Path.Combine(programDataPath, HerstellerDirectory);
        }

        public HerstellerInfo TryGetHersteller(string herstellerId)
        {
            // Uses an exact, case-sensitive id comparison and returns null when no record matches.
            return HerstellerListe.FirstOrDefault(h => h.HerstellerId == herstellerId);
        }

        public System.Windows.Media.Imaging.BitmapImage GetHerstellerLogo(HerstellerInfo hersteller)
        {
            // The bitmap is stored on the record, so repeated calls for the same HerstellerInfo
            // instance reuse one image.
            if (hersteller.LogoBitmap == null)
            {
                var logoPath = GetLogoPath(hersteller);
                hersteller.LogoBitmap = new System.Windows.Media.Imaging.BitmapImage(new Uri(logoPath, UriKind.RelativeOrAbsolute));
            }
            return hersteller.LogoBitmap;
        }

        private string GetLogoPath(HerstellerInfo hersteller)
        {
            // Example: for the id 'abc' this looks for Hersteller\abc\Logo.png; if that file is
            // absent, Hersteller\Default\Logo.png is returned instead.
            var logoPath = Path.Combine(_herstellerPath, hersteller.HerstellerId, LogoFileName);
            if (File.Exists(logoPath)) return logoPath;

            // use default image!
            return Path.Combine(_herstellerPath, DefaultHerstellerName, LogoFileName);
        }

        private IEnumerable<HerstellerInfo> Load(string herstellerPath)
        {
            // The search is recursive, so an info file in any nested folder is loaded.
            var dateien = Directory.GetFiles(herstellerPath, HerstellerInfoFileName, SearchOption.AllDirectories);

            var herstellerListe = new List<HerstellerInfo>();
            foreach (var info in dateien)
            {
                using (var sr = new StreamReader(info))
                {
                    var serializer = new XmlSerializer(typeof(HerstellerInfo), new[] { typeof(DateTime) });
                    var hi = (HerstellerInfo)serializer.Deserialize(sr);
                    // HerstellerId is XmlIgnore, so it is set here: for
                    // ...\Hersteller\abc\HerstellerInfo.xml the id becomes 'abc'.
                    hi.HerstellerId = Path.GetFileName(Path.GetDirectoryName(info));
                    herstellerListe.Add(hi);
                }
            }

            // OrderBy is stable, so records with equal Priorität keep the order in which their
            // files were found.
            return herstellerListe.OrderBy(h => h.Priorität);
        }

        public DatanormLink CreateDatanormLink(int blattNummer, string herstellerKatalogName, string artikelNummer)
        {
            // An unmatched sheet and catalog pair passes a null manufacturer id to DatanormLink.
            return new DatanormLink(TryGetHerstellerId(blattNummer, herstellerKatalogName), artikelNummer);
        }

        public bool IsNeutralerHerstellerKatalog(int blattNummer, string herstellerKatalogName)
        {
            var herstellerId = TryGetHerstellerId(blattNummer, herstellerKatalogName);
            // True only when the first matching sheet belongs to the record whose folder is named
            // 'neutral'.
            return herstellerId == NeutraleHerstellerId;
        }

        public bool IsNeutraleHerstellerId(string herstellerId)
        {
            return herstellerId == NeutraleHerstellerId;
        }

        public string UnbekannterHerstellerText => UnbekannterHerstellerName;

        public IEnumerable<Vdi3805Blatt> GetVdi3805Blätter(string herstellerId = null)
        {
            // A null id matches every record; a non-null id with no matching record throws instead
            // of yielding an empty sequence.
            var hersteller = HerstellerListe.Where(info => herstellerId == null || info.HerstellerId == herstellerId);
            if (!hersteller.Any())
            {
                throw new ArgumentException("Für Hersteller " + herstellerId + " sind keine VDI Daten hinterlegt.");
            }

            return hersteller.SelectMany(herstellerInfo => herstellerInfo.Vdi3805Liste);
        }

        public string TryGetHerstellerId(int blattNummer, string herstellerKatalogName)
        {
            // Flattens every record's sheets and returns the id of the first record, in Priorität
            // order, that has a sheet whose Blattnummer equals the number's string form and whose
            // Hersteller equals the catalog name, or null. Example: 12 matches Blattnummer '12'
            // but not '012'.
            return HerstellerListe.Select(hersteller => new { hersteller, vdi3805Liste = hersteller.Vdi3805Liste })
                .SelectMany(h => h.vdi3805Liste, (h, el) => new { h, el }).Where(h => h.el.Blattnummer == blattNummer.ToString() && h.el.Hersteller == herstellerKatalogName)
                .Select(h => h.h.hersteller.HerstellerId).FirstOrDefault();
        }

        /// <summary>
        /// The subfolder of the program data path that holds one folder per manufacturer, including
        /// the Default folder.
        /// </summary>
        private const string HerstellerDirectory = "Hersteller";
    }
}
