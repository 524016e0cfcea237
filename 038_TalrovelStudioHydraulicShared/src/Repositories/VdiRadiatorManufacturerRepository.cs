/*
 * Loads an XML list of manufacturers, each with the VDI names it is known by, and flattens it into
 * a lookup from VDI name to manufacturer id. The lookup is static, so the first instance
 * constructed fills it and every later instance shares it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Talrovel.Studio.Hydraulic.Shared.Repositories
{
    [Serializable]
    public class VdiManufacturer
    {
        public string ManufacturerId { get; set; }
        public string[] VdiNames { get; set; }
    }

    public class VdiRadiatorManufacturerRepository
    {
        #region Constants

        private const string VdiRadiatorManufacturersFilename = "VdiRadiatorManufacturers.xml";

        #endregion

        public VdiRadiatorManufacturerRepository(string dataPath)
        {
            // Once an earlier instance has filled the dictionary, it is kept and dataPath is
            // ignored.
            if (VdiManufacturers != null) return;

            string configPath = Path.Combine(dataPath, VdiRadiatorManufacturersFilename);

            VdiManufacturers = new Dictionary<string, string>();

            try
            {
                VdiManufacturer[] vdiManufacturers = Load(configPath);

                foreach (VdiManufacturer vdiManufacturer in vdiManufacturers)
                {
                    foreach (string vdiName in vdiManufacturer.VdiNames)
                    {
                        // A VDI name listed twice makes Add throw. Like a missing or malformed
                        // file, this ends in the wrapped exception below.
                        VdiManufacturers.Add(vdiName, vdiManufacturer.ManufacturerId);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"Die Datei '{configPath}' konnte nicht gelesen werden. Exception: {ex.Message}");
            }
        }

        public string GetManufacturerId(string vdiManufacturerName)
        {
            // A null name is looked up as the empty string, so ContainsKey does not throw on it.
            if (!VdiManufacturers.ContainsKey(vdiManufacturerName ?? "")) return null;

            return VdiManufacturers[vdiManufacturerName];
        }

        #region Properties

        private static IDictionary<string, string> VdiManufacturers { get; set; }

        #endregion

        #region Private Methods

        private VdiManufacturer[] Load(string fileName)
        {
            using (var file = new StreamReader(fileName, Encoding.UTF8))
            {
                XmlSerializer reader = new XmlSerializer(typeof(VdiManufacturer[]), new[] { typeof(VdiManufacturer) });
                return (VdiManufacturer[])reader.Deserialize(file);
            }
        }

        #endregion Private Methods
    }
}
