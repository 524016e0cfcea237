/*
 * Prepares the file fixtures for the parts-list tests: a program-data folder with manufacturer
 * geb, its Datanorm catalogue imported into Hersteller.db and its rule files, plus a project
 * folder with an empty drawing whose parts lists can be written. Static builders produce the XML
 * for accessory rules, product sets and pipe length splits, and parts-list entries linked to the
 * catalogue. Gliederungen writes a grouping database into the folder the constructor prepared for
 * it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.Partslist.Persistence;
using Talrovel.Core.Datanorm.Services.Import;
using Talrovel.Core.HerstellerLibrary.Contracts;
using Talrovel.Core.HerstellerLibrary.Model;
using Talrovel.Core.Produktdaten;
using Talrovel.Core.Produktdaten.Repositories;
using Talrovel.Core.Produktdaten.Repository.Repositories;
using Talrovel.Core.Products;
using Talrovel.Common.UiServices.Progress;

namespace Printing.Tests
{
	/// <summary>
	/// A program-data folder (Hersteller\geb with its Datanorm catalogue Hersteller.db and rule files) and a
	/// project folder with a drawing's parts lists.
	/// </summary>
	internal sealed class Stücklisten
	{
		/// <summary>
		/// Used as the manufacturer folder name, the manufacturer of every Datanorm link and the
		/// import's manufacturer id.
		/// </summary>
		public const string Hersteller = "geb";

		public Stücklisten()
		{
			ProgramData = ListLabelTests.Ordner();
			HerstellerOrdner = Directory.CreateDirectory(Path.Combine(ProgramData, "Hersteller")).FullName;
			var geb = Directory.CreateDirectory(Path.Combine(HerstellerOrdner, Hersteller)).FullName;
			// Makes geb a known manufacturer of the program data.
			File.WriteAllText(Path.Combine(geb, "HerstellerInfo.xml"), "<Hersteller><Name>Geb GmbH</Name><Priorität>1</Priorität><Vdi3805Liste></Vdi3805Liste></Hersteller>");
			var datanorm = Path.Combine(ProgramData, "geb.001");
			// Datanorm lines: one header record, then article records ROHR, ROHR3, SCHELLE,
			// VENTIL, GRIFF, SET and PUMPE, written in code page 850.
			File.WriteAllLines(datanorm, new[]
			{
				"V;050;Geb Preisliste",
				"A;N;ROHR;Rohr;6 m;M;1;1;100;RG1;HG1;WG1",
				"A;N;ROHR3;Rohr;3 m;M;1;1;60;RG1;HG1;WG1",
				"A;N;SCHELLE;Schelle;;S;1;1;5;RG1;HG1;WG1",
				"A;N;VENTIL;Ventil;;S;1;1;50;RG1;HG1;WG1",
				"A;N;GRIFF;Griff;;S;1;1;10;RG1;HG1;WG1",
				"A;N;SET;Ventil-Set;mit Griff;S;1;1;55;RG1;HG1;WG1",
				"A;N;PUMPE;Pumpe;;S;1;1;500;RG1;HG1;WG1",
			}, Encoding.GetEncoding(850));
			Datenbank = Path.Combine(HerstellerOrdner, "Hersteller.db");
			// Imports the catalogue into Hersteller.db under manufacturer geb, the database the
			// rule and set checks look articles up in.
			new DatanormImportfilter().ImportFiles(new[] { datanorm }, Datenbank, Hersteller);
			// Target folder of Gliederungen.Schreibe.
			Directory.CreateDirectory(Path.Combine(ProgramData, "Database", "Gliederungen"));
			ProjectPath = Directory.CreateDirectory(Path.Combine(ProgramData, "Projekt")).FullName;
			Zeichnung = Path.Combine(ProjectPath, "A.dwg");
			// An empty drawing file gives the parts-list file names their base.
			File.WriteAllText(Zeichnung, "");
		}

		public string ProgramData { get; }
		public string HerstellerOrdner { get; }
		public string Datenbank { get; }
		public string ProjectPath { get; }
		public string Zeichnung { get; }

		/// <summary>
		/// Writes into the geb folder, replacing an existing file, and returns the full path for
		/// the file dialog.
		/// </summary>
		public string Schreibe(string name, string text)
		{
			var datei = Path.Combine(HerstellerOrdner, Hersteller, name);
			File.WriteAllText(datei, text);
			return datei;
		}

		/// <summary>
		/// Each entry carries one CAD handle and links to a geb article.
		/// </summary>
		public static Stück Stück(string artikel, double menge, string gewerk, string handle, string einheit = "Stück") =>
			new Stück { DatanormLink = new DatanormLink(Hersteller, artikel), Menge = menge, MengenEinheit = einheit, Gewerk = gewerk, CadHandles = new List<string> { handle } };

		/// <summary>
		/// With a null trade the list is saved as the drawing-level parts list.
		/// </summary>
		public void SchreibeZeichnungsListe(string gewerk, params Stück[] stücke) =>
			StücklistenPersistor.Save(new Stückliste(stücke), StücklistenPersistor.BerechneStücklistenDateiName(Zeichnung, gewerk, true));

		/// <summary>
		/// One set SET made of VENTIL and GRIFF, with no conditions.
		/// </summary>
		public const string ProduktSets =
			"<ArrayOfProduktSet xmlns='http://schemas.datacontract.org/2004/07/Talrovel.Core.Partslist.Services.Optimierung' xmlns:d='http://schemas.datacontract.org/2004/07/Talrovel.Common.Domaintypes'>" +
			"<ProduktSet><DatanormLink><d:HerstellerId>geb</d:HerstellerId><d:ArtikelId>SET</d:ArtikelId></DatanormLink><Name>Ventil-Set</Name>" +
			"<ProduktSetBestandteile>" +
			"<ProduktSetBestandteil><DatanormLink><d:HerstellerId>geb</d:HerstellerId><d:ArtikelId>VENTIL</d:ArtikelId></DatanormLink><Name>Ventil</Name></ProduktSetBestandteil>" +
			"<ProduktSetBestandteil><DatanormLink><d:HerstellerId>geb</d:HerstellerId><d:ArtikelId>GRIFF</d:ArtikelId></DatanormLink><Name>Griff</Name></ProduktSetBestandteil>" +
			"</ProduktSetBestandteile><ProduktSetConditions i:nil='true' xmlns:i='http://www.w3.org/2001/XMLSchema-instance' /></ProduktSet>" +
			"</ArrayOfProduktSet>";

		/// <summary>
		/// Pipe lengths 3 and 6 map to ROHR3 and ROHR, matching the 3 m and 6 m catalogue texts.
		/// </summary>
		public const string Stückelung =
			"<StückelungsDatei><StückelungsListe Beschreibung='Rohr'>" +
			"<Stückelung Größe='3' Hersteller='geb' ArtikelId='ROHR3' /><Stückelung Größe='6' Hersteller='geb' ArtikelId='ROHR' />" +
			"</StückelungsListe></StückelungsDatei>";

		/// <summary>
		/// The manufacturer condition defaults to geb and can be replaced whole, as the faulty rule
		/// does with xyz; the accessory is always a geb article.
		/// </summary>
		public static string Regel(string id, string artikel, string zubehör, string menge = "1", string art = "ProStück", string hersteller = "<condition field='manufacturer'><value>geb</value></condition>") =>
			$"<rules><rule id='{id}' quantity='{art}'><conditions>{hersteller}<condition field='datanorm'><value>{artikel}</value></condition></conditions>" +
			$"<articles><article manufacturer='geb' datanorm='{zubehör}' quantity='{menge}' /></articles></rule></rules>";

		/// <summary>Product data of the manufacturers in program data, with no VDI catalogue loaded.</summary>
		public IUnfilteredProductData ProductData() => new UnfilteredProductData(ProgramData, default)
		{
			HerstellerRepository = new HerstellerRepository(ProgramData),
			TechnischeDatenRepository = new TechnischeDatenRepository(new ITechnischeDatenProvider[0], new ProgressManager()),
		};
	}
}

namespace Printing.Tests
{
	using System.Data.SQLite;

	internal static class Gliederungen
	{
		/// <summary>Writes Database\Gliederungen\&lt;name&gt;.db with one group and the given articles (any trade) in it.</summary>
		public static void Schreibe(string programData, string name, string gruppe, params string[] artikel)
		{
			var datei = Path.Combine(programData, "Database", "Gliederungen", name + ".db");
			// Opening the connection creates the database file.
			using (var connection = new SQLiteConnection($"Data Source={datei}"))
			{
				connection.Open();
				var command = connection.CreateCommand();
				// The tables are created without IF NOT EXISTS, so each name can be written once
				// per program-data folder.
				command.CommandText =
					"CREATE TABLE ProductGroup (Id TEXT PRIMARY KEY, Kurztext TEXT, SortId INTEGER NOT NULL, ParentGroup_Id TEXT REFERENCES ProductGroup(Id));" +
					"CREATE TABLE ProductGroupItem (Id INTEGER PRIMARY KEY, HerstellerId TEXT, ArtikelId TEXT, Gewerk TEXT, IstMengeKumuliert INTEGER NOT NULL, SortId INTEGER NOT NULL, ProductGroup_Id TEXT REFERENCES ProductGroup(Id));" +
					"INSERT INTO ProductGroup VALUES ('G1', @gruppe, 1, NULL);";
				command.Parameters.AddWithValue("@gruppe", gruppe);
				command.ExecuteNonQuery();
				var sortId = 1;
				foreach (var a in artikel)
				{
					var insert = connection.CreateCommand();
					// Trade '*' makes the item apply to any trade, quantities are accumulated, and
					// SortId counts up from 1 in the given order.
					insert.CommandText = "INSERT INTO ProductGroupItem (HerstellerId, ArtikelId, Gewerk, IstMengeKumuliert, SortId, ProductGroup_Id) VALUES ('geb', @artikel, '*', 1, @sortId, 'G1')";
					insert.Parameters.AddWithValue("@artikel", a);
					insert.Parameters.AddWithValue("@sortId", sortId++);
					insert.ExecuteNonQuery();
				}
			}
		}
	}
}
