/*
 * Tests catalogue queries and price data. It covers a repository wrapper that filters by
 * manufacturer, a price file import that updates stored prices and reports faulty lines, and an
 * external project price store that persists to its own file.
 */
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Datanorm.Extensions;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Datanorm.Services.Import;
using Talrovel.Core.Datanorm.Services.Import.Datanorm5;
using Talrovel.Core.HerstellerLibrary.Contracts;
using Xunit;

namespace Datanorm.Tests
{
	public class RepositoryTests
	{
		private class HerstellerFilter : IHerstellerFilter
		{
			/// <summary>
			/// Only Katalog.Hersteller passes the filter; the "andere" copy must be hidden.
			/// </summary>
			public bool IsAllowedHersteller(string herstellerId) => herstellerId == Katalog.Hersteller;
		}

		[Fact]
		public void Katalog_wird_abgefragt_und_nach_Hersteller_gefiltert()
		{
			using (var katalog = new Katalog())
			{
				var dateien = katalog.Datanorm5Dateien();
				new DatanormImportfilter().ImportFiles(dateien, katalog.Datenbank, Katalog.Hersteller);
				// The same files are imported again under "andere", so the database holds two
				// copies and 4 articles.
				new DatanormImportfilter().ImportFiles(dateien, katalog.Datenbank, "andere");

				using (var repository = new DatanormRepository(katalog.Datenbank))
				using (var gefiltert = new GefiltertesDatanormRepository(repository, new HerstellerFilter()))
				{
					Assert.Equal(4, repository.GetAlleArtikel().Count());
					// This lookup uses only a number string, without a manufacturer; the filter
					// guarantees the result belongs to Katalog.Hersteller.
					var rohr = gefiltert.TryGetArtikel("4001234567890");
					Assert.Equal(Katalog.Hersteller, rohr.HerstellerId);
					Assert.Equal("Wandstärke 1 mm", rohr.GetDimensionstext(Unterkennzeichen.T));
					Assert.Equal("Erste Zeile\nZweite Zeile", rohr.Langtext.LangText);
					Assert.Equal(2, gefiltert.GetAlleArtikel().Count());
					Assert.Null(gefiltert.TryGetArtikel(new DatanormLink("andere", "R15")));
					Assert.Equal(new[] { Katalog.Hersteller }, gefiltert.Hersteller.Select(h => h.HerstellerId));
					// Product groups are filtered too, leaving the two short names HG1 and WG1.
					Assert.Equal(new[] { "HG1", "WG1" }, gefiltert.GetAlleWarengruppen().Select(w => w.KurzBezeichnung).OrderBy(k => k));
				}
			}
		}

		[Fact]
		public void Preisdatei_aktualisiert_Preise_und_meldet_fehlerhafte_Zeilen()
		{
			using (var katalog = new Katalog())
			{
				new DatanormImportfilter().ImportFiles(katalog.Datanorm5Dateien(), katalog.Datenbank, Katalog.Hersteller);
				// For R15, 9999 becomes 99.99 through two implied decimals. R18's "teuer" is not a
				// number, so R18 keeps 234.56 and one message is recorded.
				var preisdatei = katalog.Schreibe("preise.txt", "V;050;Preise", "P;A;R15;1;9999", "P;A;R18;1;teuer");
				var meldungen = new DocumentMessageCollection();

				using (var repository = new DatanormRepository(katalog.Datenbank))
				{
					// ImportFile returns 1, the number of prices that were updated.
					Assert.Equal(1, new PreisImportFilter(repository, new ConsoleProgressIndicator(), meldungen).ImportFile(preisdatei, Katalog.Hersteller));
				}

				// A second repository reads the database again, which shows the new price was
				// stored and not only cached.
				using (var repository = new DatanormRepository(katalog.Datenbank))
				{
					Assert.Equal(99.99m, repository.TryGetArtikel(new DatanormLink(Katalog.Hersteller, "R15")).Preis);
					Assert.Equal(234.56m, repository.TryGetArtikel(new DatanormLink(Katalog.Hersteller, "R18")).Preis);
				}
				Assert.Equal("MSG_FehlerBeimPreisImport", meldungen.Messages.Single().Id);
			}
		}

		[Fact]
		public void Projektpreis_bleibt_in_der_Preisdatei_erhalten()
		{
			using (var katalog = new Katalog())
			{
				var datei = System.IO.Path.Combine(katalog.Ordner, "Projektpreise.prdb");
				var link = new DatanormLink(Katalog.Hersteller, "R15");
				// Load is given a path that does not exist yet; after two SetArtikelPreis calls,
				// the last value, 12.5, is the one saved.
				using (var preise = new ExternesPreisRepository())
				{
					preise.Load(datei);
					preise.SetArtikelPreis(link, 10m);
					preise.SetArtikelPreis(link, 12.5m);
					preise.SaveChanges();
				}

				using (var preise = new ExternesPreisRepository())
				{
					preise.Load(datei);
					Assert.Equal(12.5m, preise.TryGetArtikelPreis(link));
					// An article with no stored price gives null, not zero.
					Assert.Null(preise.TryGetArtikelPreis(new DatanormLink(Katalog.Hersteller, "R18")));
				}
			}
		}
	}
}
