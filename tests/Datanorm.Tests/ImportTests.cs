/*
 * Tests the Datanorm import into a catalogue database. Katalog provides a temporary folder, a
 * database, sample files and a manufacturer id. DatanormImportfilter.ImportFiles fills the
 * database for that manufacturer, and a new DatanormRepository reads the articles back. The tests
 * cover Datanorm 5 and 4 files, re-import, and the rejection of faulty records and of files
 * without a header.
 */
using System.IO;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Extensions;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Datanorm.Services.Import;
using Xunit;

namespace Datanorm.Tests
{
	public class ImportTests
	{
		[Fact]
		public void Datanorm5_wird_in_neuen_Katalog_importiert()
		{
			using (var katalog = new Katalog())
			{
				// A successful import returns a count greater than zero.
				Assert.True(new DatanormImportfilter().ImportFiles(katalog.Datanorm5Dateien(), katalog.Datenbank, Katalog.Hersteller) > 0);

				using (var repository = new DatanormRepository(katalog.Datenbank))
				{
					// Articles are found by manufacturer id and article number, combined in a
					// DatanormLink.
					var rohr = repository.TryGetArtikel(new DatanormLink(Katalog.Hersteller, "R15"));
					Assert.Equal(123.45m, rohr.Preis);
					Assert.Equal("Kupferrohre", rohr.Warengruppe.Bezeichnung);
					// Product groups form a hierarchy: Kupferrohre sits below Rohre.
					Assert.Equal("Rohre", rohr.Warengruppe.ParentWarengruppe.Bezeichnung);
					// Long text lines are joined with \n.
					Assert.Equal("Erste Zeile\nZweite Zeile", rohr.Langtext.LangText);
					Assert.Equal(120, rohr.LeistungsSatz.ArbeitszeitInMinuten);
					// Dimension texts are stored for each Unterkennzeichen, and F selects this
					// one.
					Assert.Equal("Länge 5 m", rohr.GetDimensionstext(Unterkennzeichen.F));
					Assert.Equal("bild1.png", rohr.Graphics.Single().Filename);
				}
			}
		}

		[Fact]
		public void Datanorm4_wird_in_neuen_Katalog_importiert()
		{
			using (var katalog = new Katalog())
			{
				new DatanormImportfilter().ImportFiles(katalog.Datanorm4Dateien(), katalog.Datenbank, Katalog.Hersteller);

				using (var repository = new DatanormRepository(katalog.Datenbank))
				{
					var rohr = repository.TryGetArtikel(new DatanormLink(Katalog.Hersteller, "R15"));
					Assert.Equal(123.45m, rohr.Preis);
					Assert.Equal("Kupferrohre", rohr.Warengruppe.Bezeichnung);
					Assert.Equal("Erste Zeile\nZweite Zeile\nDritte Zeile", rohr.Langtext.LangText);
					// The Datanorm 4 sample gives 15 minutes of labour, where the Datanorm 5
					// sample gives 120.
					Assert.Equal(15, rohr.LeistungsSatz.ArbeitszeitInMinuten);
					// M15 exists but has no long text, so Langtext is null rather than empty.
					Assert.Null(repository.TryGetArtikel(new DatanormLink(Katalog.Hersteller, "M15")).Langtext);
				}
			}
		}

		[Fact]
		public void Datanorm4_Arbeitszeit_mit_unbekannter_Einheit_wird_uebergangen()
		{
			using (var katalog = new Katalog())
			{
				// The price field 12345 is read with two implied decimals, giving 123.45. The C
				// record has the unknown unit X, so only the labour time is dropped and the
				// article stays.
				var datei = katalog.Schreibe("acme4.001", Katalog.Datanorm4Kopf, "A;N;R15;00;Kupferrohr;15 mm;1;1;M;12345;RG1;HG1;", "C;N;ARBA;R15;X;3;2");

				new DatanormImportfilter().ImportFiles(new[] { datei }, katalog.Datenbank, Katalog.Hersteller);

				using (var repository = new DatanormRepository(katalog.Datenbank))
				{
					var rohr = repository.TryGetArtikel(new DatanormLink(Katalog.Hersteller, "R15"));
					Assert.Equal(123.45m, rohr.Preis);
					Assert.Null(rohr.LeistungsSatz);
				}
			}
		}

		[Fact]
		public void Erneuter_Import_ersetzt_die_Daten_des_Herstellers()
		{
			using (var katalog = new Katalog())
			{
				var dateien = katalog.Datanorm5Dateien();
				new DatanormImportfilter().ImportFiles(dateien, katalog.Datenbank, Katalog.Hersteller);
				// Importing the same files again for the same manufacturer replaces the data
				// instead of adding to it, so there are still two articles and two groups.
				new DatanormImportfilter().ImportFiles(dateien, katalog.Datenbank, Katalog.Hersteller);

				using (var repository = new DatanormRepository(katalog.Datenbank))
				{
					Assert.Equal(new[] { "R15", "R18" }, repository.GetAlleArtikel().Select(a => a.ArtikelNr).OrderBy(n => n));
					Assert.Equal(2, repository.GetAlleWarengruppen().Count());
				}
			}
		}

		/// <summary>
		/// The first bad record is a D record with an unknown sub-identifier; the second is an ARBA
		/// record whose time, "viertel", is not a number.
		/// </summary>
		[Theory]
		[InlineData("D;N;R15;;X;Unbekanntes Unterkennzeichen")]
		[InlineData("C;N;ARBA;R15;X;2;viertel")]
		public void Fehlerhafter_Satz_gibt_DatanormException(string satz)
		{
			using (var katalog = new Katalog())
			{
				// The faulty record is the third line written, and the exception message must
				// contain "Zeile 2".
				var datei = katalog.Schreibe("acme.001", "V;050;Acme", "A;N;R15;Kupferrohr", satz);

				var fehler = Assert.Throws<DatanormException>(() => new DatanormImportfilter().ImportFiles(new[] { datei }, katalog.Datenbank, Katalog.Hersteller));
				Assert.Contains("Zeile 2", fehler.Message);
			}
		}

		[Fact]
		public void Datei_ohne_Datanorm_Kopf_gibt_DatanormException()
		{
			using (var katalog = new Katalog())
			{
				// A file whose first line is no Datanorm header is rejected as a whole with
				// DatanormException.
				var datei = katalog.Schreibe("liste.txt", "Artikel;Preis");

				Assert.Throws<DatanormException>(() => new DatanormImportfilter().ImportFiles(new[] { datei }, katalog.Datenbank, Katalog.Hersteller));
			}
		}
	}
}
