/*
 * Tests HerstellerRepository against a generated program-data folder. In it, each manufacturer has
 * a HerstellerInfo.xml with its name, priority and list of VDI 3805 sheets. ProgramData writes one
 * folder per manufacturer id, and Blatt formats one sheet entry with its number and catalogue
 * name. The tests cover lookups by sheet number and catalogue name, the link to an article, and
 * validation of a sheet without a catalogue name.
 */
using System;
using System.IO;
using System.Linq;
using Talrovel.Core.HerstellerLibrary.Model;
using Xunit;

public class HerstellerRepositoryTests
{
	private static string ProgramData(params (string id, int priorität, string blätter)[] hersteller)
	{
		var programData = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		foreach (var (id, priorität, blätter) in hersteller)
		{
			var folder = Directory.CreateDirectory(Path.Combine(programData, "Hersteller", id)).FullName;
			File.WriteAllText(Path.Combine(folder, "HerstellerInfo.xml"),
				$"<Hersteller><Name>{id} GmbH</Name><Priorität>{priorität}</Priorität><Vdi3805Liste>{blätter}</Vdi3805Liste></Hersteller>");
		}
		return programData;
	}

	private static string Blatt(int nummer, string katalog) => $"<Vdi3805Blatt><Blattnummer>{nummer}</Blattnummer><Hersteller>{katalog}</Hersteller></Vdi3805Blatt>";

	[Fact]
	public void Maps_sheet_and_catalogue_name_to_the_manufacturer_of_highest_priority()
	{
		// Both "zweiter" and "erster" list sheet 2 of the same catalogue. Priority 1 wins over
		// priority 2, so the lowest number ranks highest.
		var repository = new HerstellerRepository(ProgramData(
			("zweiter", 2, Blatt(2, "ACME")),
			("erster", 1, Blatt(2, "ACME") + Blatt(17, "ACME")),
			("neutral", 3, Blatt(29, "NEUTRAL"))));

		Assert.Equal("erster", repository.TryGetHerstellerId(2, "ACME"));
		// No manufacturer lists sheet 3, so the lookup returns null instead of throwing.
		Assert.Null(repository.TryGetHerstellerId(3, "ACME"));
		Assert.True(repository.IsNeutralerHerstellerKatalog(29, "NEUTRAL"));
		var link = repository.CreateDatanormLink(17, "ACME", "4711");
		Assert.Equal("erster", link.HerstellerId);
		Assert.Equal("4711", link.ArtikelId);
		// There are four sheets in all: one in the first folder, two in the second and one in the
		// third.
		Assert.Equal(4, repository.GetVdi3805Blätter().Count());
		// An unknown manufacturer id throws ArgumentException instead of giving an empty list.
		Assert.Throws<ArgumentException>(() => repository.GetVdi3805Blätter("fehlt"));
	}

	[Fact]
	public void A_sheet_without_catalogue_name_fails_validation()
	{
		var repository = new HerstellerRepository(ProgramData(("acme", 1, "<Vdi3805Blatt><Blattnummer>2</Blattnummer></Vdi3805Blatt>")));

		// The missing catalogue name is reported when the manufacturer is read, not when the
		// repository is built.
		Assert.Contains("Hersteller fehlt", Assert.Throws<ArgumentException>(() => repository.TryGetHersteller("acme")).Message);
	}
}
