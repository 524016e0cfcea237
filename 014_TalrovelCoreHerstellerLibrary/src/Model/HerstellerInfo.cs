using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Talrovel.Core.HerstellerLibrary.Model
{
    /// <summary>
    /// Contains an entry of HerstellerInfo.xml config file.
    /// </summary>
    [XmlType(TypeName = "Hersteller")]
    public class HerstellerInfo
    {
        /// <summary>
        /// Gets or sets the name of the hersteller.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the id of the hersteller, taken from the name of its directory.
        /// </summary>
        [XmlIgnore]
        public string HerstellerId { get; set; }

        /// <summary>
        /// Gets the Priorität of the hersteller.
        /// </summary>
        public int Priorität { get; set; }

        /// <summary>
        /// Gets the Name1 of the hersteller.
        /// </summary>
        public string Name1 { get; set; }

        /// <summary>
        /// Gets the Name2 of the hersteller.
        /// </summary>
        public string Name2 { get; set; }

        /// <summary>
        /// Gets the Straße of the hersteller.
        /// </summary>
        public string Straße { get; set; }

        /// <summary>
        /// Gets the "Land Plz Ort" of the hersteller.
        /// </summary>
        public string LandPlzOrt { get; set; }

        /// <summary>
        /// Gets the Telefon of the hersteller.
        /// </summary>
        public string Telefon { get; set; }

        /// <summary>
        /// Gets the Fax of the hersteller.
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Gets the EMail of the hersteller.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Gets the WWW of the hersteller.
        /// </summary>
        public string Www { get; set; }

        /// <summary>
        /// Gets the Bereich of the hersteller.
        /// </summary>
        public string Bereich { get; set; }

        /// <summary>
        /// Gets the Beschreibung of the hersteller.
        /// </summary>
        public string Beschreibung { get; set; }

        /// <summary>
        /// Gets the Pfad of the hersteller.
        /// <remarks>
        /// NOT USED FOR NOW!
        /// </remarks>
        /// </summary>
        public string Pfad { get; set; }

        /// <summary>
        /// Gets a list of VDI 3805 specific informations.
        /// </summary>
        public Vdi3805Blatt[] Vdi3805Liste { get; set; }

        /// <summary>
        /// Converts current object to string.
        /// </summary>
        /// <returns>the name of the hersteller.</returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Cached logo, filled on first request by the repository and kept for the object's
        /// lifetime; excluded from XML.
        /// </summary>
        [XmlIgnore]
        internal System.Windows.Media.Imaging.BitmapImage LogoBitmap { get; set; }

        /// <summary>
        /// Builds a multi-line contact block, skipping empty fields. Example: Name1 "A", Telefon
        /// "123" and all else empty gives "A", a newline, "Telefon 123" and a trailing newline. A
        /// non-empty LandPlzOrt adds one extra blank line that separates the address from the
        /// phone, fax, mail and web lines.
        /// </summary>
        public string GetKontaktDaten()
        {
            var kontaktdaten = new StringBuilder();
            AppendIfNotEmpty(kontaktdaten, Name1);
            AppendIfNotEmpty(kontaktdaten, Name2);
            AppendIfNotEmpty(kontaktdaten, Straße);
            AppendIfNotEmpty(kontaktdaten, LandPlzOrt);
            if (!string.IsNullOrEmpty(LandPlzOrt)) kontaktdaten.Append(Environment.NewLine);
            AppendIfNotEmpty(kontaktdaten, Telefon, "Telefon ");
            AppendIfNotEmpty(kontaktdaten, Fax, "Fax ");
            AppendIfNotEmpty(kontaktdaten, Email);
            AppendIfNotEmpty(kontaktdaten, Www);
            return kontaktdaten.ToString();
        }

        /// <summary>
        /// Appends nothing at all, neither prefix nor newline, when zeile is null or empty;
        /// otherwise writes the optional prefix, the value and one newline.
        /// </summary>
        private void AppendIfNotEmpty(StringBuilder builder, string zeile, string prefix = null)
        {
            if (!string.IsNullOrEmpty(zeile))
            {
                if (!String.IsNullOrEmpty(prefix))
                {
                    builder.Append(prefix);
                }
                builder.Append(zeile);
                builder.Append(Environment.NewLine);
            }
        }

        /// <summary>
        /// Throws ArgumentException on the first missing HerstellerId, Name or Vdi3805Liste, then
        /// validates each sheet. An empty Vdi3805Liste passes; only a null list is rejected.
        /// </summary>
        internal void Validate()
        {
            if (string.IsNullOrEmpty(HerstellerId))
            {
                throw new ArgumentException("Fehlende HerstellerId für Hersteller '" + Name + "'");
            }
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentException("Fehlender Name für Hersteller '" + HerstellerId + "'");
            }
            if (Vdi3805Liste == null)
            {
                throw new ArgumentException("Vdi3805Liste fehlt bei Hersteller '" + Name + "'");
            }
            foreach (var vdi3805Blatt in Vdi3805Liste)
            {
                vdi3805Blatt.Validate(this);
            }
        }

        /// <summary>
        /// Defaults to an empty array so callers can enumerate it even when the XML omits the
        /// element.
        /// </summary>
        public string[] ZusätzlicheArmaturExtensionsHersteller { get; set; } = new string[] { };
    }
    public class Vdi3805Blatt
    {
        /// <summary>
        /// Gets the Blattnummer or Nummer of the blatt.
        /// </summary>
        public string Blattnummer { get; set; }

        /// <summary>
        /// Gets the responsible manufacturer of the blatt.
        /// </summary>
        /// <remarks>
        /// NOT VALIDATED!!! Manufacturer must match manufactuer of 'Datentreiber'/'Katalog' in 'Armaturen.xml' file!
        /// </remarks>
        public string Hersteller { get; set; }

        /// <summary>
        /// Converts the current object to a readable string.
        /// </summary>
        /// <returns>the string</returns>
        public override string ToString() => $"Blatt {Blattnummer}, {Hersteller}";

        /// <summary>
        /// Requires Blattnummer and Hersteller to be non-empty; the owning manufacturer is only
        /// used for the error text.
        /// </summary>
        internal void Validate(HerstellerInfo hersteller)
        {
            if (string.IsNullOrEmpty(Blattnummer))
            {
                throw new ArgumentException("Blattnummer fehlt bei Vdi3805Blatt von Hersteller '" + hersteller.Name + "'");
            }
            if (string.IsNullOrEmpty(Hersteller))
            {
                throw new ArgumentException("Hersteller fehlt bei Vdi3805Blatt von Hersteller '" + hersteller.Name + "'");
            }
        }
    }
}
