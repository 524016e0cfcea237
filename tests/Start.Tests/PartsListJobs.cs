/*
 * Runs the parts-list, accessory-rule, set-rule, product-report and price-update commands through
 * a StudioHost that works on a private copy of the program data in a fresh temporary folder. The
 * constructor copies the shipped program data, adds one manufacturer with a VDI 3805 file and an
 * imported Datanorm catalogue, and only then builds the host and loads its plug-ins, so every test
 * starts from the same data. Each test opens a drawing with Öffne, feeds command lines and dialog
 * answers with Führe, and then checks the accumulated console text and the files the commands
 * wrote. Dispose removes the whole folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.Partslist.Persistence;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Datanorm.Services.Import;
using Microsoft.Practices.Unity;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Partslist.Generator;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Partslist.Glue;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>
	/// The parts-list commands (042), the trades' parts-list plug-ins (024, 029, 045, 060) and the product-data reports (041)
	/// through the start, on program data with a manufacturer's VDI file and Datanorm catalogue.
	/// </summary>
	public class PartsListJobs : IDisposable
	{
		/// <summary>
		/// A new GUID for each instance, and xUnit creates one instance per test, so tests never
		/// share drawings, parts lists or the catalogue.
		/// </summary>
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "PartsListJobs_" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// This writer is never cleared, so ToString returns everything written since the
		/// constructor ran. The assertions search that whole text, not just the last command's
		/// output.
		/// </summary>
		private readonly StringWriter _output = new StringWriter();
		private readonly StudioHost _host;
		private readonly string _programData;
		private readonly string _hersteller;

		public PartsListJobs()
		{
			// The program data the start ships, plus a manufacturer "geb" with its Datanorm catalogue (Hersteller\Hersteller.db).
			_programData = Path.Combine(_folder, "ProgramData");
			// The source is the ProgramData folder that sits next to the StudioHost assembly.
			// Every file under it is copied, subfolders included.
			var mitgeliefert = Path.Combine(Path.GetDirectoryName(typeof(StudioHost).Assembly.Location), "ProgramData");
			foreach (var datei in Directory.GetFiles(mitgeliefert, "*", SearchOption.AllDirectories))
			{
				// The Substring drops the source folder and the separator after it. For example,
				// mitgeliefert\X\y.xml is copied to _programData\X\y.xml, keeping the same
				// relative path.
				var ziel = Path.Combine(_programData, datei.Substring(mitgeliefert.Length + 1));
				Directory.CreateDirectory(Path.GetDirectoryName(ziel));
				File.Copy(datei, ziel);
			}
			// FullName keeps the absolute path of Hersteller\geb, because the rule and set tests
			// write their files into this folder later.
			_hersteller = Directory.CreateDirectory(Path.Combine(_programData, "Hersteller", "geb")).FullName;
			// Ties VDI sheet 17 to this manufacturer. The product-data report test expects this
			// manufacturer's name and sheet 17 in its row.
			File.WriteAllText(Path.Combine(_hersteller, "HerstellerInfo.xml"), "<Hersteller><Name>Geb GmbH</Name><Priorität>1</Priorität><Vdi3805Liste>"
				+ "<Vdi3805Blatt><Blattnummer>17</Blattnummer><Hersteller>GEB</Hersteller></Vdi3805Blatt></Vdi3805Liste></Hersteller>");
			// Its VDI 3805 file: the valve.
			File.WriteAllLines(Path.Combine(_hersteller, "geb17.vdi"), new[]
			{
				"Vorlaufdatensatz;17;GEB;20240101;Armaturen", "ProduktHauptgruppeI;1;Trinkwasser", "ProduktHauptgruppeII;1;Ventile",
				"VentilGrunddaten;Ventil;2.5;15", "TgaNummer;17-001", "Artikelnummern;VENTIL",
			});
			// The catalogue file itself stays outside ProgramData; only its import result is
			// stored under Hersteller.
			var datanorm = Path.Combine(_folder, "geb.001");
			File.WriteAllLines(datanorm, new[]
			{
				"V;050;Geb Preisliste",
				"A;N;ROHR;Rohr;6 m;M;1;1;100;RG1;HG1;WG1",
				"A;N;VENTIL;Ventil;;S;1;1;50;RG1;HG1;WG1",
				"A;N;GRIFF;Griff;;S;1;1;10;RG1;HG1;WG1",
				"A;N;SET;Ventil-Set;mit Griff;S;1;1;55;RG1;HG1;WG1",
			}, Encoding.GetEncoding(850));
			// Imports the four articles under the manufacturer id "geb" into Hersteller.db. The
			// parts-list, rule and price tests resolve DatanormLinks against this database, and
			// the rule tests rely on FEHLT being absent from it.
			new DatanormImportfilter().ImportFiles(new[] { datanorm }, Path.Combine(_programData, "Hersteller", "Hersteller.db"), "geb");
			Directory.CreateDirectory(Path.Combine(_programData, "Database", "Gliederungen"));

			// The variable points at the copy only while the host is constructed. The finally
			// clears it even if construction throws, so later code in the process does not see it.
			Environment.SetEnvironmentVariable("TALROVEL_PROGRAMDATA", _programData);
			try
			{
				_host = new StudioHost(_output);
			}
			finally
			{
				Environment.SetEnvironmentVariable("TALROVEL_PROGRAMDATA", null);
			}
			// Plug-ins are loaded from the assembly folder only after the host exists. Their
			// commands are available only from this call on.
			_host.LoadPlugins(Path.GetDirectoryName(typeof(StudioHost).Assembly.Location));
		}

		/// <summary>
		/// The recursive delete removes the drawings, parts lists, logs and the copied program data
		/// together.
		/// </summary>
		public void Dispose() => Directory.Delete(_folder, true);

		/// <summary>A riser scheme with a pipe layer of each trade and a heating pipe.</summary>
		private const string Zeichnung =
			"<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" /><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" />"
			+ "<Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" /><Line Handle=\"A1\" Layer=\"VL\" Start=\"0,0,0\" End=\"5,0,0\" />";

		/// <summary>
		/// Always writes the fixed file zeichnung.xml as a riser-scheme drawing. If the host cannot
		/// open it, the test fails with the output so far as its message. The returned path is what
		/// the parts-list file names are derived from.
		/// </summary>
		private string Öffne(string inhalt)
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\">" + inhalt + "</Drawing>");
			Assert.True(_host.OpenDrawing(fileName) != null, _output.ToString());
			return fileName;
		}

		private string Führe(params string[] zeilen)
		{
			// What the commands write on the console (message boxes, progress) goes to the same output.
			var konsole = Console.Out;
			Console.SetOut(_output);
			try
			{
				// Each entry becomes one input line, and the trailing newline completes the last
				// one. Prompt answers such as "j" or file names must follow their command in this
				// list.
				_host.Run(new StringReader(string.Join("\n", zeilen) + "\n"));
			}
			finally
			{
				// Restored in finally, so a failing command cannot leave the console writing into
				// this test's writer.
				Console.SetOut(konsole);
			}
			return _output.ToString();
		}

		[Fact]
		public void PrintPartsList_builds_the_project_parts_list_from_the_calculated_drawings_list()
		{
			// A drinking-water drawing (the trade active on opening) with the parts list it was saved with.
			var zeichnung = Öffne("<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" Berechnungsrelevant=\"true\" /><Line Handle=\"1\" Layer=\"KW\" Start=\"0,0,0\" End=\"3,0,0\" />");
			// Saves the list under the file name the persistor computes for this drawing and the
			// Trinkwasser trade. The project list built afterwards is expected to hold exactly
			// this one ROHR piece with Menge 5.
			StücklistenPersistor.Save(new Stückliste(new[] { new Stück { DatanormLink = new DatanormLink("geb", "ROHR"), Menge = 5, MengenEinheit = "Meter", Gewerk = "Trinkwasser" } }),
				StücklistenPersistor.BerechneStücklistenDateiName(zeichnung, "Trinkwasser", true));

			var vorschau = Path.Combine(Path.GetTempPath(), "MasterReportModel.preview.txt");
			// The preview sits in the shared temp folder. Deleting it first makes the later read
			// see only this run's preview, and File.Delete does nothing when the file is absent.
			File.Delete(vorschau);

			var ausgabe = Führe("RecalculateResults", "PrintPartsList");

			Assert.Contains("Befehl RecalculateResults ausgeführt.", ausgabe);
			// PrintPartsList writes the project list into the drawing's folder.
			var projektStückliste = StücklistenPersistor.Load(Path.Combine(_folder, "Projektstückliste.stl"));
			Assert.True(projektStückliste.Count() == 1, ausgabe);
			Assert.Equal(("ROHR", 5.0), (projektStückliste.Single().DatanormLink.ArtikelId, projektStückliste.Single().Menge));
			Assert.Contains("Befehl PrintPartsList ausgeführt.", ausgabe);
			// The report engine previews the parts list's report data.
			Assert.Contains(File.ReadAllLines(vorschau), l => l.Contains("Stück.DatanormLink.ArtikelId=ROHR; Stück.Menge=5;"));
		}

		[Fact]
		public void PrintPartsList_asks_to_save_the_drawing_and_the_save_writes_the_list_of_the_calculated_network_with_its_articles()
		{
			// A heating flow pipe with a radiator at its end, whose heat-load data name its article; drawn and calculated.
			var zeichnung = Öffne("<Line Handle=\"1\" Layer=\"VL\" Start=\"0,0,0\" End=\"5,0,0\" /><BlockReference Handle=\"2\" Layer=\"VL\" Block=\"HK\" Position=\"5,0,0\">"
				+ "<Data Name=\"SymbolId\" Value=\"VENTILHEIZKOERPER\" /><Data Name=\"Connection.Vorlauf\" Value=\"5,0,0\" /><Data Name=\"HeizflaechenTyp\" Value=\"Heizkoerper\" />"
				+ "<Data Name=\"Zugeordnet\" Value=\"true\" /><Data Name=\"HeizflaechenNummer\" Value=\"EG.1.03.2\" /><Data Name=\"BDHArtikelnummer\" Value=\"HK22\" /></BlockReference>");

			// "j" answers the save question that PrintPartsList asks.
			var ausgabe = Führe("Gewerk Heizung", "RecalculateResults", "PrintPartsList", "j");

			// Answered "j": the drawing is saved, which writes the trade's list; the parts list is made from it and printed.
			Assert.Contains("Zeichnung jetzt speichern?", ausgabe);
			var liste = StücklistenPersistor.Load(zeichnung + ".Heizung.stl");
			Assert.Equal(new[] { ("PipeSegment", null, 5.0, "Meter", "1"), ("VENTILHEIZKOERPER", "HK22", 1.0, "Stück", "2") },
				liste.Select(s => (s.TryGetProperty("Symbol"), s.DatanormLink.ArtikelId, s.Menge, s.MengenEinheit, s.CadHandles.Single())));
			// Both pieces of the heating list reach the project list.
			Assert.Equal(2, StücklistenPersistor.Load(Path.Combine(_folder, "Projektstückliste.stl")).Count());
			Assert.Contains("Befehl PrintPartsList ausgeführt.", ausgabe);
		}

		[Fact]
		public void PrintPartsList_previews_the_pipes_and_components_without_an_article_apart()
		{
			Öffne("<Line Handle=\"1\" Layer=\"VL\" Start=\"0,0,0\" End=\"5,0,0\" /><Line Handle=\"3\" Layer=\"VL\" Start=\"5,0,0\" End=\"5,15,0\" />"
				+ "<BlockReference Handle=\"2\" Layer=\"VL\" Block=\"HK\" Position=\"5,15,0\"><Data Name=\"SymbolId\" Value=\"VENTILHEIZKOERPER\" /><Data Name=\"Connection.Vorlauf\" Value=\"5,15,0\" /></BlockReference>");
			var vorschau = Path.Combine(Path.GetTempPath(), "MasterReportModel.preview.txt");
			File.Delete(vorschau);

			var ausgabe = Führe("Gewerk Heizung", "RecalculateResults", "PrintPartsList", "j");

			Assert.Contains("Befehl PrintPartsList ausgeführt.", ausgabe);
			// Keeps only the report's record lines, whatever else the preview contains.
			var zeilen = File.ReadAllLines(vorschau).Where(l => l.TrimStart().StartsWith("record Menge=")).ToArray();
			// The two heating pipes, 5 m (0,0 to 5,0) and 15 m (5,0 to 5,15), are summed into one
			// record of 20 Meter. The radiator, which has no article data, makes a separate record
			// of 1 Stück.
			Assert.Contains(zeilen, l => l.Contains("record Menge=20; ") && l.Contains("Stück.MengenEinheit=Meter;"));
			Assert.Contains(zeilen, l => l.Contains("record Menge=1; ") && l.Contains("Stück.MengenEinheit=Stück;"));
		}

		[Fact]
		public void Each_trade_of_the_drawing_gets_its_parts_list_generators_and_updater()
		{
			// The drawing holds layers of all three pipe trades, so a container exists for each
			// trade.
			Öffne(Zeichnung);
			var dokument = _host.ProjectServices.ActiveProject.ActiveDocument;
			// Names are sorted so that the comparison does not depend on registration order.
			string[] Generatoren(IGewerk gewerk) => dokument.GetGewerkContainer(gewerk).ResolveAll<IGewerkStücklistenGenerator>().Select(g => g.GetType().Name).OrderBy(n => n).ToArray();
			string Updater(IGewerk gewerk) => dokument.GetGewerkContainer(gewerk).Resolve<IPartsListUpdater>().GetType().Name;

			Assert.Equal(new[] { "TrinkwasserGewerkStücklistenCompletionService", "TrinkwasserGewerkStücklistenGenerator" }, Generatoren(Gewerk.Trinkwasser));
			Assert.Equal(new[] { "GewerkStücklistenGenerator" }, Generatoren(Gewerk.Heizung));
			Assert.Equal(new[] { "AbwasserGewerkStücklistenCompletionService", "AbwasserGewerkStücklistenGenerator" }, Generatoren(Gewerk.Abwasser));
			// The three pipe trades each get GewerkPartsListUpdater, while the heat- and
			// cooling-load trade gets AlteGewerkePartsListUpdater.
			Assert.Equal(new[] { "GewerkPartsListUpdater", "GewerkPartsListUpdater", "GewerkPartsListUpdater", "AlteGewerkePartsListUpdater" },
				new IGewerk[] { Gewerk.Trinkwasser, Gewerk.Heizung, Gewerk.Abwasser, Gewerk.HeizUndKühlLast }.Select(Updater));

			// The completion services read the product data of both sanitary trades and the material options of the drawing.
			var abwasser = (GewerkStücklistenCompletionService)dokument.GetGewerkContainer(Gewerk.Abwasser).Resolve<IGewerkStücklistenGenerator>(typeof(GewerkStücklistenCompletionService).ToString());
			var abhängigkeiten = abwasser.GetDependencies();
			Assert.NotNull(abhängigkeiten.MaterialProductData);
			Assert.NotNull(abhängigkeiten.HaustechnikProductData);
			var trinkwasser = (GewerkStücklistenCompletionService)dokument.GetGewerkContainer(Gewerk.Trinkwasser).Resolve<IGewerkStücklistenGenerator>(typeof(GewerkStücklistenCompletionService).ToString());
			Assert.NotNull(trinkwasser.GetDependencies().HaustechnikProductData);
		}

		[Fact]
		public void ValidateAccessoriesRules_saves_the_faults_of_the_chosen_rule_file()
		{
			Öffne(Zeichnung);
			var regeln = Path.Combine(_hersteller, "r.accessories");
			// Rule 'A' matches geb's VENTIL and adds article FEHLT, which the imported catalogue
			// lacks. That gives exactly one fault.
			File.WriteAllText(regeln, "<rules><rule id='A' quantity='ProStück'><conditions><condition field='manufacturer'><value>geb</value></condition>"
				+ "<condition field='datanorm'><value>VENTIL</value></condition></conditions><articles><article manufacturer='geb' datanorm='FEHLT' quantity='1' /></articles></rule></rules>");
			var log = Path.Combine(_folder, "Errors.log");

			// The command reads the rule file and then the log path from the next two input lines.
			var ausgabe = Führe("ValidateAccessoriesRules", regeln, log);

			Assert.Contains("Die Validierung hat Fehler entdeckt.", ausgabe);
			// The log holds a header naming the rule file, followed by one line per fault. It is
			// read back with Encoding.Default.
			Assert.Equal(new[] { "r.accessories -->", "Regel 'A': Fehler in den articles. Der DatanormLink 'geb-FEHLT' existiert nicht." }, File.ReadAllLines(log, Encoding.Default));
		}

		[Fact]
		public void ValidateSetRules_saves_the_sets_whose_parts_are_in_no_VDI_file_of_the_program_data()
		{
			Öffne(Zeichnung);
			var sets = Path.Combine(_hersteller, "v.productSet");
			// A DataContract-serialized set SET with two parts. VENTIL appears in geb17.vdi
			// through its Artikelnummern line, but FEHLT is in no VDI file, so only the Griff part
			// is reported.
			File.WriteAllText(sets,
				"<ArrayOfProduktSet xmlns='http://schemas.datacontract.org/2004/07/Talrovel.Core.Partslist.Services.Optimierung' xmlns:d='http://schemas.datacontract.org/2004/07/Talrovel.Common.Domaintypes'>"
				+ "<ProduktSet><DatanormLink><d:HerstellerId>geb</d:HerstellerId><d:ArtikelId>SET</d:ArtikelId></DatanormLink><Name>Ventil-Set</Name><ProduktSetBestandteile>"
				+ "<ProduktSetBestandteil><DatanormLink><d:HerstellerId>geb</d:HerstellerId><d:ArtikelId>VENTIL</d:ArtikelId></DatanormLink><Name>Ventil</Name></ProduktSetBestandteil>"
				+ "<ProduktSetBestandteil><DatanormLink><d:HerstellerId>geb</d:HerstellerId><d:ArtikelId>FEHLT</d:ArtikelId></DatanormLink><Name>Griff</Name></ProduktSetBestandteil>"
				+ "</ProduktSetBestandteile><ProduktSetConditions i:nil='true' xmlns:i='http://www.w3.org/2001/XMLSchema-instance' /></ProduktSet></ArrayOfProduktSet>");
			var log = Path.Combine(_folder, "Errors.log");
			var ausgabe = Führe("ValidateSetRules", sets, log);

			Assert.True(File.Exists(log), ausgabe);
			Assert.Equal(new[]
			{
				"v.productSet -->",
				"Produktset 'Ventil-Set': Der DatanormLink geb-FEHLT des Bestandteils 'Griff' verweis auf einen Artikel, der in keiner VDI-Datei existiert.",
			}, File.ReadAllLines(log, Encoding.Default));
		}

		[Fact]
		public void PrintProduktdatenReport_previews_a_row_per_product_of_the_manufacturers()
		{
			Öffne(Zeichnung);
			var vorschau = Path.Combine(Path.GetTempPath(), "ProduktdatenReportModel.preview.txt");
			File.Delete(vorschau);

			var ausgabe = Führe("PrintProduktdatenReport", "DesignProduktdatenReport");

			Assert.Contains("Befehl DesignProduktdatenReport ausgeführt.", ausgabe);
			// The only product in geb17.vdi: article VENTIL with name Ventil from sheet 17. The
			// manufacturer's name comes from HerstellerInfo.xml.
			Assert.Contains("record Hersteller=Geb GmbH; ArtikelNummer=VENTIL; Produktname=Ventil; Blatt=17", File.ReadAllText(vorschau));
		}

		[Fact]
		public void UpdateDatanormPrices_reads_the_price_file_into_the_chosen_manufacturers_catalogue()
		{
			Öffne(Zeichnung);
			var preise = Path.Combine(_folder, "preise.001");
			// ROHR's price 12345 is stored as 123.45, as the final assertion shows. VENTIL's
			// "teuer" is not a number, so only one price is updated and the other line is reported
			// as an error.
			File.WriteAllLines(preise, new[] { "V;050;Geb Preise", "P;A;ROHR;1;12345", "P;A;VENTIL;1;teuer" });

			// "1" picks the manufacturer from the numbered list the command prints, whose entries
			// start with "1: ".
			var ausgabe = Führe("UpdateDatanormPrices", preise, "1");

			Assert.Contains("1: ", ausgabe);
			Assert.Contains("1 Preise des Herstellers Geb GmbH erfolgreich aktualisiert.", ausgabe);
			// The faulty line is reported in the drawing's message list, which the start prints.
			Assert.Contains("Meldung Error: Fehler in Zeile 2: ", ausgabe);
			// The repository is opened only after the command has finished and is disposed by the
			// using block.
			using (var datanorm = new Talrovel.Core.Datanorm.Model.DatanormRepository(Path.Combine(_programData, "Hersteller", "Hersteller.db")))
			{
				Assert.Equal(123.45m, datanorm.TryGetArtikel(new DatanormLink("geb", "ROHR")).Preis);
			}
		}
	}
}
