/*
 * Reads cutting lists from XML files with XmlSerializer and returns them as StückelungsListe
 * objects whose sizes are sorted largest first. StückeSplitService's greedy splitting, and its use
 * of Last() as the smallest size, depend on this order. LoadStückelungsListen joins the lists from
 * all given files into one array.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Talrovel.Core.Partslist.Services.Optimierung.Splitten
{
    internal class StückelungsListenReader
    {
        public static StückelungsListe[] LoadStückelungsListen(string[] stückelungsListenFiels)
        {
            // ToArray forces every file to be read here rather than when the result is later
            // enumerated.
            return stückelungsListenFiels.SelectMany(LoadStückelungsListenFromXmlFile).ToArray();
        }

        public static IEnumerable<StückelungsListe> LoadStückelungsListenFromXmlFile(string xmlFilename)
        {
            StückelungsDatei stückelungsListenContainer;

            var serializer = new XmlSerializer(typeof(StückelungsDatei));
            // The file is closed once deserialization finishes; the projection below works only on
            // the objects already read.
            using (var stream = new StreamReader(xmlFilename))
            {
                stückelungsListenContainer = (StückelungsDatei)serializer.Deserialize(stream);
            }

            // OrderByDescending is stable, so sizes that are equal keep their order from the file.
            return stückelungsListenContainer.StückelungsListe.Select(l => new StückelungsListe()
            {
                Beschreibung = l.Beschreibung,
                Stückelung = l.Stückelung.OrderByDescending(s => s.Größe).ToArray()
            });
        }
    }
}
