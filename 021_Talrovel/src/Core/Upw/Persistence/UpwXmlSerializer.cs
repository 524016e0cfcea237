/*
 * Converts between the UpwDocument model and the XML classes of the Persitence namespace, and
 * reads or writes those classes with XmlSerializer. Saving maps components and connections into
 * the XML types, turning doubles into decimals, then serializes them to a file. Loading
 * deserializes the root element and maps it back, turning decimals into doubles. Media are matched
 * by enum name while ignoring case, which is how None and NONE correspond.
 */
using Talrovel.Dpni.Upw.Persitence;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace Talrovel.Core.Upw.Persistence
{
    public static class UpwXmlSerializer
    {
        public static void SaveUpw(string filename, UpwDocument document)
        {
            var xmlModel = CreatePersistenceModel(document);

            var serializer = new XmlSerializer(typeof(document));

            using (var writer = new StreamWriter(filename))
            {
                serializer.Serialize(writer, xmlModel);

                writer.Close();
            }
        }

        public static UpwDocument LoadUpw(string filename)
        {
            // FileShare.ReadWrite lets the file be opened while other handles still have it open
            // for reading or writing.
            using (var stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return LoadUpw(stream);
            }
        }

        public static UpwDocument LoadUpw(Stream stream)
        {
            var serializer = new XmlSerializer(typeof(document));
            // The reader rejects any DTD and resolves no external resources.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (var reader = XmlReader.Create(stream, settings))
            {
                var upw = (document)serializer.Deserialize(reader);

                return CreateModel(upw);
            }
        }

        private static UpwDocument CreateModel(document doc)
        {
            var components = new List<UpwComponent>();

            // XML without component elements gives a null array, which becomes an empty component
            // list. A component without connections likewise gets an empty list.
            if (doc.component != null)
            {
                foreach (var cmp in doc.component)
                {
                    var cons = new List<UpwConnection>();

                    if (cmp.connection != null)
                        foreach (var con in cmp.connection)
                        {
                            cons.Add(new UpwConnection(
                                con.id,
                                new UpwPosition((double)con.x, (double)con.y, (double)con.z),
                                (double)con.geodeticHeight));
                        }

                    // Every XML medium name has a same-named UpwMedium when case is ignored, so a
                    // loaded component never gets PWC_AB.
                    components.Add(new UpwComponent(cmp.id, cmp.symbolId,
                        (UpwMedium)System.Enum.Parse(typeof(UpwMedium), cmp.medium.ToString(), true),
                        cons, cmp.data));
                }
            }

            return new UpwDocument(components);
        }
        private static document CreatePersistenceModel(UpwDocument document)
        {
            var cmps = new List<component>();

            // A null document is saved as an empty document element.
            foreach (var cmp in document?.Components ?? Enumerable.Empty<UpwComponent>())
            {
                var cons = new List<connection>();
                foreach (var con in cmp.Connections)
                {
                    // The decimal casts throw OverflowException for NaN, infinity or values beyond
                    // the decimal range. A height of 0.0 leaves the attribute unwritten, and
                    // loading a connection without it yields 0, so zero heights round-trip.
                    cons.Add(new connection
                    {
                        geodeticHeight = (decimal)con.Geoheight,
                        geodeticHeightSpecified = con.Geoheight != 0.0,
                        id = con.Id,
                        x = (decimal)con.Position.X,
                        y = (decimal)con.Position.Y,
                        z = (decimal)con.Position.Z
                    });
                }

                // PWC_AB has no XML counterpart and is saved as PWC; every other medium is
                // converted by name.
                cmps.Add(new component
                {
                    connection = cons.ToArray(),
                    id = cmp.Id,
                    medium = cmp.Medium == UpwMedium.PWC_AB ? medium.PWC : (medium)System.Enum.Parse(typeof(medium), cmp.Medium.ToString(), true),
                    symbolId = cmp.SymbolId,
                    data = cmp.Data
                });
            }

            var generatedModel = new document
            {
                component = cmps.ToArray()
            };

            return generatedModel;
        }
    }
}
