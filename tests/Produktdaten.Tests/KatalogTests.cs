/*
 * Covers building the catalogue from sheet files. The tests check which products are made or left
 * out, lookup by Datanorm link through the provider and through TechnischeDatenRepository, and
 * validation messages per article. They also check that records the reader rejects drop out while
 * later products still load. Each test writes its own file into a fresh Katalog folder.
 * Blatt29Datei is also used by BerechnungsTests.
 */
using System;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Produktdaten;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.Repository.Repositories;
using Talrovel.Core.Produktdaten.Repository.Services.Validation;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.Vdi3805Provider;
using Xunit;

public class KatalogTests
{
	/// <summary>
	/// A string.Format template holding a copper pipe, a 90° elbow and a 45° waste-water elbow. For
	/// the 90° elbow, {0} and {1} fill in its connection lines and {2} its zeta value.
	/// </summary>
	internal const string Blatt29 = "Vorlaufdatensatz;29;ACME;20240101;Rohrsysteme\n" + Katalog.Vorlauf + @"
Produktelemetdaten;1;Kupferrohr;DN
Einsatzbereiche;1
QuerschnittsbezogeneRohrdaten;15;18;1;;;110;16000
AbmessungsbezogeneRohrAnschlussdaten
Anschlussdaten;1;Eingang;A;Pressen;DN;15;;;15;0
Anschlussdaten;2;Ausgang;A;Pressen;DN;15;;;15;0
SchalenbezogeneRohrdaten;0.0015
SchichtbezogeneRohrdaten;18;1;380
LängenbezogeneRohrdaten;5;5
TgaNummer;29-001
Artikelnummern;R18
Produktelemetdaten;2;Bogen;DN
Einsatzbereiche;2
AbmessungsbezogeneFormstückdaten;Bogen 90° 15;1;110;16000;;90
" + "{0}\n{1}\n" + @"AbmessungsbezogeneFormstückAnschlussdaten;Doppelmuffenkrümmer;{2};1;2
TgaNummer;29-002
Artikelnummern;W15
Produktelemetdaten;2;Bogen Abwasser;DN
Einsatzbereiche;9
AbmessungsbezogeneFormstückdaten;Bogen 45°;1
AbmessungsbezogeneFormstückAnschlussdaten;Doppelmuffenkrümmer;0.3;1;2
TgaNummer;29-003
Artikelnummern;W45
";

	/// <summary>
	/// The ports face +x and +y, 50 mm from the centre. An empty zeta lets the validation test make
	/// the elbow invalid.
	/// </summary>
	internal static string Blatt29Datei(string programData, string zeta = "0.7") =>
		Katalog.Datei(programData, "blatt29.vdi", string.Format(Blatt29,
			Katalog.Anschluss(1, "E", "B", "0.05;0;0", "1;0;0"), Katalog.Anschluss(2, "A", "B", "0;0.05;0", "0;1;0"), zeta));

	[Fact]
	public void Builds_the_catalogue_from_a_VDI_file_and_finds_products_by_Datanorm_link()
	{
		var programData = Katalog.ProgramData();
		var provider = new VdiDatenProvider(Katalog.HerstellerRepository(programData), Katalog.Lade(Blatt29Datei(programData)), new Katalog.KeineErweiterungen());

		var produkte = provider.GetAlleProdukte().ToArray();

		// The 45° elbow is for waste water (area of use 9) and is left out.
		Assert.Equal(new[] { "acme-R18", "acme-W15" }, produkte.Select(p => p.DatanormLink.ToString()).OrderBy(s => s));
		var rohr = Assert.IsType<Rohr>(produkte.Single(p => p is IRohr));
		// The outer diameter of 18 less twice the 1 mm wall gives 16 mm.
		Assert.Equal(16, rohr.Innendurchmesser.InMilliMeter, 6);
		Assert.Equal(15, rohr.Nennweite);
		Assert.Equal(AnschlussFunktion(rohr.Eingang), "Eingang");
		// A link is the manufacturer id plus the article number, joined by a hyphen in ToString.
		var bogen = Assert.IsAssignableFrom<IFormstückMit2Anschlüssen>(provider.TryGetProdukte(new DatanormLink("acme", "W15")).Single());
		Assert.Equal(EinzelwiderstandsKurzzeichen.Doppelmuffenkrümmer, bogen.EinzelwiderstandsKurzzeichen);
		Assert.Equal(new ZetaWert(0.7), bogen.ZetaWert);

		// Asking for the elbow as IFormstück returns the provider's object type. Asking for it as
		// IRohr throws. A list that contains the left-out 45° elbow fails the whole call.
		var repository = new TechnischeDatenRepository(new ITechnischeDatenProvider[] { provider }, new ProgressManager());
		Assert.Same(bogen.GetType(), repository.GetProdukt<IFormstück>(new DatanormLink("acme", "W15")).GetType());
		Assert.Throws<ProduktNotFoundException>(() => repository.GetProdukt<IRohr>(new DatanormLink("acme", "W15")));
		Assert.Throws<ProduktNotFoundException>(() => repository.GetProdukte(new[] { new DatanormLink("acme", "W45") }));
	}

	private static string AnschlussFunktion(IGeometrieAnschlussDaten anschluss) => anschluss.AnschlussFunktion.ToString();

	[Fact]
	public void Validation_reports_the_property_that_fails_per_article()
	{
		var programData = Katalog.ProgramData();
		var service = new VdiValidationService(new ConsoleProgressIndicator(), new VdiLibraryProvider(new Katalog.KeineErweiterungen(), Katalog.HerstellerRepository(programData)));

		// A complete file gives no messages. The overload taking a repository finds the
		// manufacturer on its own; the other is given the id.
		Assert.Empty(service.ValidateDatensatz(Blatt29Datei(programData), Katalog.HerstellerRepository(programData)));
		var meldungen = service.ValidateDatensatz(Blatt29Datei(programData, zeta: ""), "acme").ToArray();

		// Each message starts with the failing adapter property and the article link, before ':
		// Fehler'. Only that prefix is compared.
		Assert.Equal(new[] { "FormstückMit2AnschlüssenAdapter.ZetaWert, Artikel: 'acme-W15'" }, meldungen.Select(m => m.Substring(0, m.IndexOf(": Fehler"))));
		Assert.Equal("acme", service.TryGetHerstellerId(Blatt29Datei(programData), Katalog.HerstellerRepository(programData)));
	}

	[Fact]
	public void A_tee_whose_connection_codes_give_no_known_branch_type_is_built_without_branch_connections()
	{
		var programData = Katalog.ProgramData();
		// A tee with connections E, A and A and two TFormstück rows, one from 1 to 2 and one from
		// 1 to 3. These codes map to no known branch type.
		var datei = Katalog.Datei(programData, "tstueck.vdi", "Vorlaufdatensatz;29;ACME;20240101;Rohrsysteme\n" + Katalog.Vorlauf + @"
Produktelemetdaten;2;T-Stück;DN
Einsatzbereiche;1
AbmessungsbezogeneFormstückdaten;T-Stück 15;1
Anschlussdaten;1;E;B;Pressen;DN;15
Anschlussdaten;2;A;B;Pressen;DN;15
Anschlussdaten;3;A;B;Pressen;DN;15
AbmessungsbezogeneFormstückAnschlussdaten;TFormstück;0.5;1;2
AbmessungsbezogeneFormstückAnschlussdaten;TFormstück;1.3;1;3
TgaNummer;29-004
Artikelnummern;T15
");
		var provider = new VdiDatenProvider(Katalog.HerstellerRepository(programData), Katalog.Lade(datei), new Katalog.KeineErweiterungen());

		var tstück = Assert.IsAssignableFrom<ITformStück>(provider.GetAlleProdukte().Single());

		Assert.Equal(VerzweigungsBauteilTyp.Unknown, tstück.VerzweigungsBauteilTyp);
		Assert.Null(tstück.VerzweigungAnschlussAbzweig);
		// Without a branch type the tee gives no zeta value either.
		Assert.Null(tstück.TryGetZetaWertFürVerzweigungsBauteile(EinzelwiderstandsKurzzeichen.TFormstück));
	}

	[Fact]
	public void A_valve_dropped_for_a_format_error_takes_its_sub_records_with_it_and_a_record_without_parent_loses_no_later_ones()
	{
		var programData = Katalog.ProgramData();
		// Kugelhahn has a non-numeric nominal size, and Eckventil has no TgaNummer record. The
		// valves before and after them are complete.
		var datei = Katalog.Datei(programData, "blatt17.vdi", "Vorlaufdatensatz;17;ACME;20240101;Armaturen\n" + Katalog.Vorlauf + @"
VentilGrunddaten;Regulierventil;2.5;15
Blatt17.TypspezifischeDatenA;1;0.5
TgaNummer;17-001
Artikelnummern;RV15
VentilGrunddaten;Kugelhahn;9.5;fünfzehn
Blatt17.TypspezifischeDatenA;1;9.5
TgaNummer;17-002
Artikelnummern;KH15
VentilGrunddaten;Eckventil;1.2;15
Artikelnummern;OHNE-TGA
VentilGrunddaten;Absperrventil;3.5;15
TgaNummer;17-003
Artikelnummern;AV15
");
		var library = new Talrovel.VDI3805.Vdi3805Library();
		var fehler = 0;
		// Subscribed before Load so that errors raised while reading are counted.
		library.LoadingError += (s, e) => fehler++;
		library.Load(datei);
		var provider = new VdiDatenProvider(Katalog.HerstellerRepository(programData), library, new Katalog.KeineErweiterungen());

		// Only the two complete valves remain. Absperrventil, which follows both rejected valves,
		// still loads.
		Assert.Equal(new[] { "acme-AV15", "acme-RV15" }, provider.GetAlleProdukte().Select(p => p.DatanormLink.ToString()).OrderBy(s => s));
		Assert.Equal(5, fehler);
	}
}
