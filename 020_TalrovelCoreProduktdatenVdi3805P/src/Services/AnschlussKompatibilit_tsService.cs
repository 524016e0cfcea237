/*
 * Decides whether two connections (IGeometrieAnschlussDaten) can be joined: first by connection
 * form and connection kind, then by equal minimum connection diameter. The allowed ordered form
 * pairs come from an XML file in the program data directory. They are deserialized on the first
 * read of AnschlussformKombinationen and cached for the instance's lifetime, and Store writes such
 * a list in the same XML shape. IsCompatibleTo looks up the pair, lets the form check reject, and
 * then compares diameters when the kinds are equal or the pair accepts both kinds. Muffe/Muffe and
 * Nippel/Nippel can also be admitted through a flag when no pair matched and both kinds are equal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Services
{
    public class AnschlussKompatibilitätsService : IAnschlussKompatibilitätsService
    {
        private const string Filename = "AnschlussFormKombinationen.xml";

        /// <summary>
        /// Consulted only by the six-argument SindAnschlussFormenKompatibel, and only when no file
        /// pair was found, the flag is set and both connection kinds are equal.
        /// </summary>
        public static readonly AnschlussformKombination[] ZusätzlichErlaubteMuffenNippelAnschlussFormKombinationen =
        {
            new AnschlussformKombination(){Anschluss1 = AnschlussFormKennung.Muffe, Anschluss2 = AnschlussFormKennung.Muffe},
            new AnschlussformKombination(){Anschluss1 = AnschlussFormKennung.Nippel, Anschluss2 = AnschlussFormKennung.Nippel}
        };

        private readonly string _anschlussFormKombinationenFilename;
        /// <summary>
        /// Null until AnschlussformKombinationen is first read; after that it holds the loaded
        /// array, so later edits to the file are not seen by this instance.
        /// </summary>
        private IEnumerable<AnschlussformKombination> _anschlussformKombinationen;

        public AnschlussKompatibilitätsService(string programDataPath)
        {
            // Only the path is built here; the file is first opened when the combinations are
            // needed, so a missing file fails then, not at construction.
            _anschlussFormKombinationenFilename = Path.Combine(programDataPath, Filename);
        }

        public virtual bool IsCompatibleTo(IGeometrieAnschlussDaten anschluss1, IGeometrieAnschlussDaten anschluss2,
           bool erlaubeGleicheFormBeiMuffeNippel = false, bool prüfeAnschlussForm = true)
        {
           // The lookup runs even when prüfeAnschlussForm is false, because the pair it finds is
           // reused below to accept differing connection kinds.
           var anschlussformKombination = TryGetKompatibleAnschlussFormKombination(anschluss1.AnschlussFormKennung, anschluss2.AnschlussFormKennung,anschluss1.VerbindungsArt, anschluss2.VerbindungsArt);
            if (prüfeAnschlussForm && !SindAnschlussFormenKompatibel(anschlussformKombination, anschluss1.AnschlussFormKennung, anschluss2.AnschlussFormKennung, anschluss1.VerbindungsArt, anschluss2.VerbindungsArt, erlaubeGleicheFormBeiMuffeNippel)) return false;

            if (anschluss1.MaximalerVerbindungsdurchmesserInMillimeter != null) throw new NotImplementedException();
            if (anschluss2.MaximalerVerbindungsdurchmesserInMillimeter != null) throw new NotImplementedException();


            if (anschluss1.VerbindungsDurchmesserAngabe != VerbindungsDurchmesserAngabe.Nennweite)
                throw new NotImplementedException();
            if (anschluss2.VerbindungsDurchmesserAngabe != VerbindungsDurchmesserAngabe.Nennweite)
                throw new NotImplementedException();

            // string.Equals is also true when both kinds are null. Example: kinds "A" and "B" pass
            // only if the found pair accepts that combination; otherwise the result is false
            // without comparing diameters.
            if (string.Equals(anschluss1.VerbindungsArt, anschluss2.VerbindungsArt) ||
                (anschlussformKombination != null && anschlussformKombination.SindKompatibleVerbindungsArten(
                    anschluss1.VerbindungsArt, anschluss2.VerbindungsArt)))
            {
                return anschluss1.MinimalerVerbindungsdurchmesserInMillimeter.Equals(anschluss2
                    .MinimalerVerbindungsdurchmesserInMillimeter);
            }

            return false;
        }

        /// <summary>
        /// Passes null for both connection kinds, so the pair lookup sees null kinds, and the
        /// Muffe/Nippel fallback treats them as equal (null == null).
        /// </summary>
        public bool SindAnschlussFormenKompatibel(AnschlussFormKennung anschlussForm1, AnschlussFormKennung
            anschlussForm2, bool erlaubeGleicheFormBeiMuffeNippel = false)
        {
            return SindAnschlussFormenKompatibel(anschlussForm1, anschlussForm2, null, null, erlaubeGleicheFormBeiMuffeNippel);
        }

        /// <summary>
        /// The match is order-sensitive: (Muffe, Nippel) and (Nippel, Muffe) are separate entries.
        /// SingleOrDefault throws if the file lists the same ordered pair twice. Returns null when
        /// no pair exists or the pair rejects the two kinds. The first call triggers loading of the
        /// file.
        /// </summary>
        private AnschlussformKombination TryGetKompatibleAnschlussFormKombination(AnschlussFormKennung anschlussForm1, AnschlussFormKennung
           anschlussForm2, string verbindungsArt1, string verbindungsArt2)
        {
            var anschlussformKombination = AnschlussformKombinationen.SingleOrDefault(afk =>
                afk.Anschluss1 == anschlussForm1 && afk.Anschluss2 == anschlussForm2);
            if (anschlussformKombination == null || !anschlussformKombination.SindKompatibleVerbindungsArten(verbindungsArt1, verbindungsArt2)) return null;

            return anschlussformKombination;
        }

        public bool SindAnschlussFormenKompatibel(AnschlussFormKennung anschlussForm1, AnschlussFormKennung
            anschlussForm2, string verbindungsArt1, string verbindungsArt2, bool erlaubeGleicheFormBeiMuffeNippel)
        {
            var anschlussformKombination = TryGetKompatibleAnschlussFormKombination(anschlussForm1, anschlussForm2, verbindungsArt1, verbindungsArt2);
            return SindAnschlussFormenKompatibel(anschlussformKombination, anschlussForm1, anschlussForm2, verbindungsArt1, verbindungsArt2, erlaubeGleicheFormBeiMuffeNippel);
        }

        /// <summary>
        /// A non-null pair means compatible. Otherwise the fallback applies. Example: Muffe with
        /// Muffe, both kinds "X", flag true gives true; the same case with the flag false gives
        /// false.
        /// </summary>
        public bool SindAnschlussFormenKompatibel(AnschlussformKombination anschlussformKombination, AnschlussFormKennung
            anschlussForm1, AnschlussFormKennung
            anschlussForm2, string verbindungsArt1, string verbindungsArt2, bool erlaubeGleicheFormBeiMuffeNippel)
        {
            var result = anschlussformKombination != null;

            // Nippel/Nippel oder Muffe/Muffe nur wenn gleiche Verbindungsart
            
            if (!result && erlaubeGleicheFormBeiMuffeNippel && verbindungsArt1 == verbindungsArt2)
            {
                // Nippel/Nippel oder Muffe/Muffe ist kompatibel wenn keine Adapter vorhanden ist.
                result = ZusätzlichErlaubteMuffenNippelAnschlussFormKombinationen.Any(afk =>
                    afk.Anschluss1 == anschlussForm1 && afk.Anschluss2 == anschlussForm2);
            }

            return result;
        }

        /// <summary>
        /// The file must hold an XML-serialized AnschlussformKombination array. A missing file
        /// makes StreamReader throw, and the reader is disposed either way.
        /// </summary>
        private IEnumerable<AnschlussformKombination> Load(string anschlussFormKombinationenFilename)
        {
            using (var reader = new StreamReader(anschlussFormKombinationenFilename))
            {
                var serializer = new XmlSerializer(typeof(AnschlussformKombination[]));
                return (AnschlussformKombination[]) serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// If Load throws, the field stays null, so the next access tries to read the file again.
        /// Virtual, so a derived class can supply the set without a file.
        /// </summary>
        public virtual IEnumerable<AnschlussformKombination> AnschlussformKombinationen =>
            _anschlussformKombinationen ?? (_anschlussformKombinationen = Load(_anschlussFormKombinationenFilename));

        /// <summary>
        /// Writes to the given path, which need not be the one this instance reads, and leaves the
        /// cached set unchanged. The XML is built in memory first and then replaces the whole file.
        /// </summary>
        public void Store(string anschlussFormKombinationenFilename, IEnumerable<AnschlussformKombination> anschlussformKombinationen)
        {
            using (var textWriter = new StringWriter(new StringBuilder()))
            {
                var serializer = new XmlSerializer(typeof(AnschlussformKombination[]));
                serializer.Serialize(textWriter, anschlussformKombinationen.ToArray());
                File.WriteAllText(anschlussFormKombinationenFilename, textWriter.ToString());
            }
        }
    }
}
