// Stand-in for the maker's Talrovel.Common.Partslist.Persistence (small working replacement): a parts list
// saved as a plain XML file "<drawing>[.<trade>].stl" beside the drawing.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Partslist.Model;

namespace Talrovel.Common.Partslist.Persistence
{
	public static partial class StücklistenPersistor
	{
		public const string FileExtension = ".stl";

		public static string BerechneVollständigeFileExtension(string gewerk) =>
			string.IsNullOrEmpty(gewerk) ? FileExtension : "." + gewerk + FileExtension;

		public static string BerechneStücklistenDateiName(string documentFileName, string gewerk, bool mitPfad)
		{
			var fileName = documentFileName + BerechneVollständigeFileExtension(gewerk);
			return mitPfad ? fileName : Path.GetFileName(fileName);
		}

		public static void Save(Stückliste stückliste, string filename)
		{
			var c = CultureInfo.InvariantCulture;
			new XElement("Stückliste", stückliste.Select(s => new XElement("Stück",
				Attribut("Hersteller", s.DatanormLink?.HerstellerId),
				Attribut("Artikel", s.DatanormLink?.ArtikelId),
				new XAttribute("Menge", s.Menge.ToString("R", c)),
				Attribut("MengenEinheit", s.MengenEinheit),
				Attribut("ArtikelBezeichnung", s.ArtikelBezeichnung),
				new XAttribute("Einzelpreis", s.Einzelpreis.ToString(c)),
				new XAttribute("MontageZeit", s.MontageZeit.ToString("c")),
				Attribut("DocumentName", s.DocumentName),
				Attribut("DocumentDisplayName", s.DocumentDisplayName),
				Attribut("Gewerk", s.Gewerk),
				Attribut("Medium", s.Medium),
				Attribut("BauabschnittId", s.BauabschnittId),
				s.CadHandles.Select(h => new XElement("CadHandle", h)),
				s.DynamicProperties.Select(p => new XElement("Property", new XAttribute("Name", p.Key), Attribut("Value", p.Value)))))).Save(filename);
		}

		private static XAttribute Attribut(string name, string value) => value == null ? null : new XAttribute(name, value);

		public static Stückliste Load(string filename)
		{
			var c = CultureInfo.InvariantCulture;
			return new Stückliste(XDocument.Load(filename).Root.Elements("Stück").Select(e => new Stück
			{
				DatanormLink = new DatanormLink((string)e.Attribute("Hersteller"), (string)e.Attribute("Artikel")),
				Menge = double.Parse((string)e.Attribute("Menge") ?? "0", c),
				MengenEinheit = (string)e.Attribute("MengenEinheit"),
				ArtikelBezeichnung = (string)e.Attribute("ArtikelBezeichnung"),
				Einzelpreis = decimal.Parse((string)e.Attribute("Einzelpreis") ?? "0", c),
				MontageZeit = TimeSpan.Parse((string)e.Attribute("MontageZeit") ?? "0", c),
				DocumentName = (string)e.Attribute("DocumentName"),
				DocumentDisplayName = (string)e.Attribute("DocumentDisplayName"),
				Gewerk = (string)e.Attribute("Gewerk"),
				Medium = (string)e.Attribute("Medium"),
				BauabschnittId = (string)e.Attribute("BauabschnittId"),
				CadHandles = e.Elements("CadHandle").Select(h => h.Value).ToList(),
				DynamicProperties = e.Elements("Property").ToDictionary(p => (string)p.Attribute("Name"), p => (string)p.Attribute("Value")),
			}));
		}
	}
}
