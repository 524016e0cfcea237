/*
 * Runs the parts-list pipeline on files written by the Stücklisten helper. The tests cover product
 * sets, splitting into stock lengths, accessory rules, merging parts across trades, and validation
 * of rule and set files. Each test builds a fresh Stücklisten and writes its rule files and
 * drawing lists. It then runs either the whole project generator or a single service on an
 * in-memory Stückliste. Tests that need article data open a DatanormRepository on the helper's
 * database, which is disposed when its using block ends.
 */
using System.IO;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Partslist;
using Talrovel.Core.Partslist.Services;
using Talrovel.Core.Partslist.Services.Optimierung;
using Talrovel.Core.Partslist.Services.Zubehör;
using Xunit;

namespace Printing.Tests
{
	public class PartslistTests
	{
		[Fact]
		public void Project_parts_list_applies_sets_stock_lengths_accessories_and_merges_parts_of_several_trades()
		{
			var s = new Stücklisten();
			s.Schreibe("ventil.productSet", Stücklisten.ProduktSets);
			s.Schreibe("rohr.stückelung", Stücklisten.Stückelung);
			// Rule R1 adds a SCHELLE for each matching ROHR. Rule R0 adds a GRIFF to a VENTIL,
			// once per rule, from a prevaccessories file.
			s.Schreibe("schelle.accessories", Stücklisten.Regel("R1", "ROHR", "SCHELLE"));
			s.Schreibe("griff.prevaccessories", Stücklisten.Regel("R0", "VENTIL", "GRIFF", art: "ProRegel"));
			// Both trades list a PUMPE with handle h3, so the generator has to merge them into one
			// entry that carries both trades.
			s.SchreibeZeichnungsListe("Trinkwasser", Stücklisten.Stück("ROHR", 14.5, "Trinkwasser", "h1", "Meter"), Stücklisten.Stück("VENTIL", 1, "Trinkwasser", "h2"), Stücklisten.Stück("PUMPE", 1, "Trinkwasser", "h3"));
			s.SchreibeZeichnungsListe("Heizung", Stücklisten.Stück("PUMPE", 1, "Heizung", "h3"));

			using (var datanorm = new DatanormRepository(s.Datenbank))
			{
				var generator = PartsListServicesFactory.CreateProjektStücklistenGenerator(s.ProgramData, datanorm, new ProgressManager());
				var dateien = MaterialFilesGetter.GetDocumentStücklistenFiles(new[] { s.Zeichnung });
				// The generator reads both drawing lists and writes Projektstückliste.stl into the
				// project folder. ToArray fixes the result so that later lookups all see the same
				// entries.
				var liste = generator.CreateStückliste(dateien, s.ProjectPath, s.HerstellerOrdner, MaterialFilesGetter.ProjectStücklisteFilename).ToArray();

				// Finds the one entry for an article of the helper's manufacturer. Single fails
				// the test if the article is missing or appears more than once.
				Stück Artikel(string id) => liste.Single(x => x.DatanormLink == new DatanormLink(Stücklisten.Hersteller, id));
				Assert.Equal(2, dateien.Count());
				// The 14.5 m of ROHR come out as two pieces of ROHR and one of ROHR3, following
				// the stock lengths written to rohr.stückelung.
				Assert.Equal(2, Artikel("ROHR").Menge);
				Assert.Equal(1, Artikel("ROHR3").Menge);
				Assert.Equal(2, Artikel("SCHELLE").Menge);
				// Only rule R0 can supply a GRIFF. So the set of VENTIL and GRIFF can form from
				// the single VENTIL only because that accessory is already present when sets are
				// built.
				Assert.Equal("Ventil-Set mit Griff", Artikel("SET").ArtikelBezeichnung);
				Assert.DoesNotContain(liste, x => x.DatanormLink.ArtikelId == "VENTIL" || x.DatanormLink.ArtikelId == "GRIFF");
				// Merged trades are joined with a semicolon, in the order in which the drawing
				// lists were written.
				Assert.Equal("Trinkwasser;Heizung", Artikel("PUMPE").Gewerk);
				Assert.Equal(@"/A.dwg".Replace('/', Path.DirectorySeparatorChar), Artikel("PUMPE").DocumentName);
				Assert.True(File.Exists(Path.Combine(s.ProjectPath, "Projektstückliste.stl")));

				// A second run with the same inputs must give the same number of entries as the
				// first.
				var gespeichert = generator.CreateStückliste(dateien, s.ProjectPath, s.HerstellerOrdner, MaterialFilesGetter.ProjectStücklisteFilename);
				Assert.Equal(liste.Length, gespeichert.Count);
			}
		}

		[Fact]
		public void Accessory_rules_match_all_conditions_and_may_suppress_the_original()
		{
			var s = new Stücklisten();
			// Rule A needs both conditions: datanorm VENTIL or PUMPE, and Medium PWC. Rule B needs
			// only manufacturer geb.
			var datei = s.Schreibe("r.accessories",
				"<rules><rule id='A' quantity='ProStück' suppressOriginal='true'><conditions><condition field='datanorm'><value>VENTIL</value><value>PUMPE</value></condition>" +
				"<condition field='Medium'><value>PWC</value></condition></conditions><articles><article manufacturer='geb' datanorm='GRIFF' quantity='2' /></articles></rule>" +
				"<rule id='B' quantity='ProRegel'><conditions><condition field='manufacturer'><value>geb</value></condition></conditions><articles><article manufacturer='geb' datanorm='SCHELLE' /></articles></rule></rules>");
			// The VENTIL has quantity 3 and Medium PWC, so rule A matches it. The PUMPE has Medium
			// PWH, which fails the second condition of rule A.
			var ventil = Stücklisten.Stück("VENTIL", 3, "Trinkwasser", "h1");
			ventil.SetProperty("Medium", "PWC");
			var pumpe = Stücklisten.Stück("PUMPE", 1, "Trinkwasser", "h2");
			pumpe.SetProperty("Medium", "PWH");
			var liste = new Stückliste(new[] { ventil, pumpe });

			// The service edits the list in place. Nothing is read from the constructor argument
			// here, which is null.
			new ZubehörErmittlungsService(null).Execute(liste, new RegelRepository(new[] { datei }));

			// suppressOriginal removes the matched VENTIL from the list, while the unmatched PUMPE
			// stays.
			Assert.DoesNotContain(ventil, liste);
			Assert.Contains(pumpe, liste);
			var griff = liste.Single(x => x.DatanormLink.ArtikelId == "GRIFF");
			// ProStück multiplies the article quantity by the part quantity: 2 per piece × 3
			// VENTIL = 6 GRIFF.
			Assert.Equal(6, griff.Menge);
			// The added GRIFF takes over the handle and the Medium property of the VENTIL it came
			// from.
			Assert.Equal(new[] { "h1" }, griff.CadHandles);
			Assert.Equal("PWC", griff.GetProperty("Medium"));
			// Rule B, counted ProRegel, yields two separate SCHELLE entries of quantity 1 each
			// rather than one summed entry.
			Assert.Equal(new[] { 1.0, 1.0 }, liste.Where(x => x.DatanormLink.ArtikelId == "SCHELLE").Select(x => x.Menge));
		}

		[Fact]
		public void Product_sets_form_as_many_sets_as_complete_groups_per_document()
		{
			var s = new Stücklisten();
			var sets = new ProduktSetCollection(s.Schreibe("v.productSet", Stücklisten.ProduktSets)).ToArray();
			// Five parts in the same drawing alternate VENTIL and GRIFF with handles h0 to h4,
			// which gives two complete pairs and one spare VENTIL.
			var teile = new[] { "VENTIL", "GRIFF", "VENTIL", "GRIFF", "VENTIL" }.Select((a, i) => Stücklisten.Stück(a, 1, "Trinkwasser", "h" + i)).ToArray();
			// This GRIFF lies in B.dwg. Sets are formed per document, so it must not pair with the
			// spare VENTIL of A.dwg.
			var andereZeichnung = Stücklisten.Stück("GRIFF", 1, "Trinkwasser", "x");
			andereZeichnung.DocumentName = "B.dwg";
			foreach (var t in teile) t.DocumentName = "A.dwg";
			var liste = new Stückliste(teile.Concat(new[] { andereZeichnung }));

			new ProduktSetOptimierungsService(sets, new ProgressManager()).Execute(liste);

			// Two sets are formed. The first takes the handles of the first VENTIL and the first
			// GRIFF, and the spare VENTIL and the GRIFF from B.dwg remain, in that order.
			Assert.Equal(2, liste.Count(x => x.DatanormLink.ArtikelId == "SET"));
			Assert.Equal(new[] { "h0", "h1" }, liste.First(x => x.DatanormLink.ArtikelId == "SET").CadHandles);
			Assert.Equal(new[] { "VENTIL", "GRIFF" }, liste.Where(x => x.DatanormLink.ArtikelId != "SET").Select(x => x.DatanormLink.ArtikelId));
		}

		[Fact]
		public void Rule_validation_reports_unknown_articles_and_manufacturers()
		{
			var s = new Stücklisten();
			// Rule A refers to a missing article and names a datanorm condition without a
			// manufacturer. Rule B names a manufacturer that does not exist.
			var regeln = s.Schreibe("r.accessories",
				"<rules><rule id='A'><conditions><condition field='datanorm'><value>VENTIL</value></condition></conditions><articles><article manufacturer='geb' datanorm='FEHLT' /></articles></rule>" +
				"<rule id='B'><conditions><condition field='manufacturer'><value>xyz</value></condition></conditions><articles><article manufacturer='geb' datanorm='GRIFF' /></articles></rule></rules>");
			// A file without faults gives an empty result, without even a file header.
			var gute = s.Schreibe("g.accessories", Stücklisten.Regel("C", "VENTIL", "GRIFF"));
			// Renaming the set article to SETX makes its DatanormLink unknown.
			var setDatei = s.Schreibe("s.productSet", Stücklisten.ProduktSets.Replace(">SET<", ">SETX<"));

			using (var datanorm = new DatanormRepository(s.Datenbank))
			{
				var zubehör = new ZubehörValidationService(datanorm, s.ProductData());
				// Messages start with a header line naming the file, followed by one line per
				// fault in rule order.
				Assert.Equal(new[]
				{
					"r.accessories -->",
					"Regel 'A': Fehler in den articles. Der DatanormLink 'geb-FEHLT' existiert nicht.",
					"Regel 'A': Fehler in den conditions. Es fehlt die Angabe des manufacturers, da mindestens ein DatanormLink in den conditions angegeben ist.",
					"Regel 'B': Fehler in den conditions. Der manufacturer 'xyz' ist unbekannt.",
				}, zubehör.ValidateZubehörRegeln(regeln));
				Assert.Empty(zubehör.ValidateZubehörRegeln(gute));

				// Set messages also start with the file header. Only the first three of the four
				// lines are checked, and those only by content.
				var set = new ProduktSetValidationService(s.ProductData(), datanorm).ValidateSetRegeln(setDatei).ToArray();
				Assert.Equal("s.productSet -->", set[0]);
				Assert.Contains("Der DatanormLink 'geb-SETX' existiert nicht.", set[1]);
				Assert.Contains("geb-VENTIL des Bestandteils 'Ventil' verweis auf einen Artikel, der in keiner VDI-Datei existiert.", set[2]);
				Assert.Equal(4, set.Length);
			}
		}
	}
}
