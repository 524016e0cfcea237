/*
 * Checks the calculations carried by products built from VDI 3805 sheets: connection
 * compatibility, pressure loss from Kv, Kvs and measured curves, valve presetting, fitting
 * distances, pipe heat loss and pump power. Most tests write a small sheet into a fresh
 * ProgramData folder made by Katalog and load it through VdiDatenProvider, the same path the
 * catalogue uses. Each then takes the one product of the wanted interface and compares its results
 * with numbers worked out by hand. The connection, T-piece and pump cases build their inputs
 * directly.
 */
using System;
using System.IO;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Produktdaten;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.PumpenProvider.Model;
using Talrovel.Core.Produktdaten.Pumpen;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.TrinkwasserErwärmer;
using Talrovel.Core.Produktdaten.Vdi3805Provider;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Services;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Services.Berechnungen;
using Talrovel.VDI3805.Blatt01;
using Xunit;

public class BerechnungsTests
{
	/// <summary>
	/// Runs a written file through the whole chain: the folder's manufacturer repository, the
	/// reader library and a provider with no extensions. Callers then filter with OfType and
	/// Single, so a sheet that yields two matching products fails the test.
	/// </summary>
	private static IProdukt[] Produkte(string programData, string datei) =>
		new VdiDatenProvider(Katalog.HerstellerRepository(programData), Katalog.Lade(datei), new Katalog.KeineErweiterungen()).GetAlleProdukte().ToArray();

	/// <summary>
	/// A connection with only form, joining kind, diameter kind and minimum diameter set. With the
	/// defaults of pressing and DN 15, two connections differ only in what the test passes.
	/// </summary>
	private static IGeometrieAnschlussDaten Anschluss(string form, string verbindungsArt = "Pressen", double dn = 15, string angabe = "DN") =>
		new GeometrieAnschlussDatenAdapter(new Anschlussdaten { Anschlussform = form, Verbindungsart = verbindungsArt, VerbindungsdurchmesserAngabe = angabe, MinimalerVerbindungsdurchmesser = dn });

	[Fact]
	public void Connections_are_compatible_by_the_form_pairs_of_the_shipped_file_and_of_the_default_table()
	{
		// The form pairs are read from the ProgramData folder beside the test binaries, so the
		// result depends on the file shipped there.
		var service = new AnschlussKompatibilitätsService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProgramData"));

		// Forms B and C pair up. Any one of these is enough to refuse a pair: the same form B on
		// both sides, a different DN (15 against 18), or a different joining kind (Pressen against
		// Löten).
		Assert.True(service.IsCompatibleTo(Anschluss("B"), Anschluss("C")));
		Assert.False(service.IsCompatibleTo(Anschluss("B"), Anschluss("B")));
		Assert.False(service.IsCompatibleTo(Anschluss("B"), Anschluss("C", dn: 18)));
		Assert.False(service.IsCompatibleTo(Anschluss("B"), Anschluss("C", "Löten")));
		Assert.False(service.IsCompatibleTo(Anschluss("Muffe"), Anschluss("Muffe")));
		// Two Muffe connections match only when the flag for equal Muffe and Nippel forms is set.
		Assert.True(service.IsCompatibleTo(Anschluss("Muffe"), Anschluss("Muffe"), erlaubeGleicheFormBeiMuffeNippel: true));
		// Connections sized by DA instead of DN throw NotImplementedException.
		Assert.Throws<NotImplementedException>(() => service.IsCompatibleTo(Anschluss("B", angabe: "DA"), Anschluss("C", angabe: "DA")));

		var standard = new DefaultAnschlussKompatibilitätsService();
		Assert.True(standard.SindAnschlussFormenKompatibel(AnschlussFormKennung.F, AnschlussFormKennung.D));
		Assert.False(standard.SindAnschlussFormenKompatibel(AnschlussFormKennung.A, AnschlussFormKennung.B));
	}

	/// <summary>
	/// Sheet 17 holds two products. The first is a DN 20 water meter whose TypspezifischeDatenF
	/// gives 2.5 and 1. The second is a DN 15 balancing valve whose Kv curve rises from 0.5 at
	/// setting 1 to 2.0 at setting 4, in even steps.
	/// </summary>
	private const string Blatt17 = "Vorlaufdatensatz;17;ACME;20240101;Armaturen\n" + Katalog.Vorlauf + @"
VentilGrunddaten;Wasserzähler;;20
Anschlussdaten;1;E;B;Pressen;DN;20
Anschlussdaten;2;A;B;Pressen;DN;20
TypspezifischeDatenF;2.5;1
TgaNummer;17-001
Artikelnummern;WZ20
VentilGrunddaten;Strangregulierventil;;15
Anschlussdaten;1;E;B;Pressen;DN;15
Anschlussdaten;2;A;B;Pressen;DN;15
Blatt17.TypspezifischeDatenA;1;0.5
Blatt17.TypspezifischeDatenA;2;1.0
Blatt17.TypspezifischeDatenA;3;1.5
Blatt17.TypspezifischeDatenA;4;2.0
TgaNummer;17-002
Artikelnummern;SRV15
";

	/// <summary>
	/// A sheet 44 station of the second manufacturer with two measured points of flow (l/h) and
	/// pressure loss (hPa): 1200 → 200 and 600 → 50.
	/// </summary>
	private const string Blatt44 = "Vorlaufdatensatz;44;TELVIRO;20240101;Stationen\n" + Katalog.Vorlauf + @"
WohnungsUebergabeStationGrunddaten;Station;10;6;60;90;15
BetriebspunktTrinkwasserDruckverlustKaltWarm;1200;200
BetriebspunktTrinkwasserDruckverlustKaltWarm;600;50
TgaNummer;44-001
Artikelnummern;TS1
";

	/// <summary>
	/// The same station record with a trailing 2, which is read as its Kvs value; it has no
	/// measured points.
	/// </summary>
	private const string Blatt44Kvs = "Vorlaufdatensatz;44;ACME;20240101;Stationen\n" + Katalog.Vorlauf + @"
WohnungsUebergabeStationGrunddaten;Station;10;6;60;90;15;2
TgaNummer;44-002
Artikelnummern;WS2
";

	[Fact]
	public void Pressure_loss_from_Kv_and_Kvs_values_and_from_measured_curves()
	{
		var programData = Katalog.ProgramData();
		var zähler = Produkte(programData, Katalog.Datei(programData, "blatt17.vdi", Blatt17)).OfType<IMessZähleinrichtung>().Single();
		// Kv = 2.5 m³/h / √1 bar, Δp = (V̇/Kv)² bar
		Assert.Equal(0.25, zähler.BerechneDruckverlust(Volumenstrom.FromM3ProH(1.25)).InBar, 9);

		var station = Produkte(programData, Katalog.Datei(programData, "blatt44kvs.vdi", Blatt44Kvs)).OfType<IWohnungsWasserStationMitKvsWert>().Single();
		// Kvs 2 at 2 m³/h: (2/2)² = 1 bar.
		Assert.Equal(1, station.DruckverlustÜberKvWert.BerechneDruckverlust(Volumenstrom.FromM3ProH(2)).InBar, 9);

		var thermoStation = Produkte(programData, Katalog.Datei(programData, "blatt44.vdi", Blatt44)).OfType<IThermoStation>().Single();
		var kennlinie = thermoStation.DruckverlustPwcEingangPwhAusgang;
		// Between the points the loss is linear. 900 l/h lies halfway from 600 to 1200, so the
		// loss is 50 + 0.5 · 150 = 125 hPa. A square law from the upper point would give 112.5
		// instead.
		Assert.Equal(125, kennlinie.BerechneDruckverlust(Volumenstrom.FromLtrProH(900)).InHPa, 9);
		// Above the last point the curve goes on with the Kv value of that point: (2400/1200)² · 200 hPa.
		Assert.Equal(800, kennlinie.BerechneDruckverlust(Volumenstrom.FromLtrProH(2400)).InHPa, 6);
	}

	[Fact]
	public void A_water_meter_uses_its_stored_Kvs_value_and_needs_a_differential_pressure_otherwise()
	{
		var programData = Katalog.ProgramData();
		// Filling the empty Kvs field with 5 must take precedence over the Kv of 2.5. With Kv the
		// loss at 5 m³/h would be (5/2.5)² = 4 bar, not 1.
		var zähler = Produkte(programData, Katalog.Datei(programData, "blatt17kvs.vdi", Blatt17.Replace("VentilGrunddaten;Wasserzähler;;20", "VentilGrunddaten;Wasserzähler;5;20")))
			.OfType<IMessZähleinrichtung>().Single();
		// Kvs = 5 m³/h: Δp = (5/5)² bar.
		Assert.Equal(1, zähler.BerechneDruckverlust(Volumenstrom.FromM3ProH(5)).InBar, 9);

		// The pressure field of TypspezifischeDatenF is blanked and there is no Kvs, so the meter
		// has nothing to compute from and throws.
		var ohneDruck = Produkte(programData, Katalog.Datei(programData, "blatt17dp.vdi", Blatt17.Replace("TypspezifischeDatenF;2.5;1", "TypspezifischeDatenF;2.5;")))
			.OfType<IMessZähleinrichtung>().Single();
		Assert.Throws<MissingDataException>(() => ohneDruck.BerechneDruckverlust(Volumenstrom.FromM3ProH(1.25)));
	}

	[Fact]
	public void Valve_presetting_is_found_on_the_Kv_curve_and_refused_outside_it()
	{
		var programData = Katalog.ProgramData();
		var ventil = Produkte(programData, Katalog.Datei(programData, "blatt17.vdi", Blatt17)).OfType<IDrosselArmaturManuell>().Single();

		// Kv 1.25 lies halfway between setting 2 (1.0) and setting 3 (1.5), giving 2.5. The comma
		// swap keeps the check independent of the culture's decimal separator. Kv 3 is above the
		// top point of 2.0 and yields null.
		Assert.Equal("2.5", ventil.TryBerechneEinstellwert(KvWert.FromM3ProH(1.25)).Replace(',', '.'));
		Assert.Null(ventil.TryBerechneEinstellwert(KvWert.FromM3ProH(3)));
		Assert.Equal(2.0, ventil.GetMaxKvWert().InM3ProH);
		// The reverse lookup interpolates the same way. Setting 5 lies beyond the last setting 4
		// and yields null.
		Assert.Equal(1.25, ventil.TryBerechneKvwert(2.5).Value.InM3ProH, 9);
		Assert.Null(ventil.TryBerechneKvwert(5));
	}

	[Fact]
	public void Fitting_centre_and_port_distances_less_the_insertion_depth()
	{
		var programData = Katalog.ProgramData();
		// This is the 90° elbow of the shared sheet-29 file, with ports 50 mm out along x and y.
		// Each port loses its 10 mm insertion depth: (50 − 10) + (50 − 10) mm = 0.08 m.
		var bogen = Produkte(programData, KatalogTests.Blatt29Datei(programData)).OfType<IFormstückMit2Anschlüssen>().Single();

		// Ports 50 mm from the centre along x and y, each with 10 mm insertion depth.
		Assert.Equal(0.08, bogen.TryGetAbstand(bogen.Anschluss1, bogen.Anschluss2).Value.InMeter, 9);

		// T-piece: run along x, branch along y; its centre lies where the branch axis meets the run.
		IGeometrieAnschlussDaten Port(string position, string normale)
		{
			var p = position.Split(';').Select(double.Parse).ToArray();
			var n = normale.Split(';').Select(double.Parse).ToArray();
			return new GeometrieAnschlussDatenAdapter(new Anschlussdaten { Anschlussform = "B", PositionX = p[0], PositionY = p[1], PositionZ = p[2], NormaleX = n[0], NormaleY = n[1], NormaleZ = n[2], Einschubtiefe = 10 });
		}
		var von = Port("-0.06;0;0", "-1;0;0");
		var abzweig = Port("0.01;0.04;0", "0;1;0");
		// The run ports face −x and +x, and the branch faces +y from x = 0.01, so the centre is
		// (0.01, 0).
		var zentrum = AbstandsBerechnungsService.TryGetZentrum(von, Port("0.08;0;0", "1;0;0"), abzweig).Value;
		Assert.Equal(0.01, zentrum.X, 9);
		Assert.Equal(0.0, zentrum.Y, 9);
		// The distance runs via the centre, each leg less the 10 mm insertion depth: (0.07 − 0.01)
		// + (0.04 − 0.01) = 0.09 m.
		Assert.Equal(0.09, AbstandsBerechnungsService.TryGetAbstand(von, abzweig, zentrum).Value.InMeter, 9);
		Assert.Null(AbstandsBerechnungsService.TryGetAbstand(von, abzweig, null));
	}

	[Fact]
	public void Heat_loss_of_an_insulated_pipe_puts_the_insulation_on_the_outside_of_the_pipe_wall()
	{
		var programData = Katalog.ProgramData();
		// The plain copper pipe of KatalogTests plus an outer layer. The copper layer is 18 mm in
		// diameter, 1 mm thick, with conductivity 380. The outer layer is 36 mm, 9 mm thick, with
		// conductivity 0.04.
		var datei = Katalog.Datei(programData, "blatt29gedaemmt.vdi", "Vorlaufdatensatz;29;ACME;20240101;Rohrsysteme\n" + Katalog.Vorlauf + @"
Produktelemetdaten;1;Kupferrohr gedämmt;DN
Einsatzbereiche;1
QuerschnittsbezogeneRohrdaten;15;18;1;;;110;16000
AbmessungsbezogeneRohrAnschlussdaten
Anschlussdaten;1;Eingang;A;Pressen;DN;15;;;15;0
Anschlussdaten;2;Ausgang;A;Pressen;DN;15;;;15;0
SchalenbezogeneRohrdaten;0.0015
SchichtbezogeneRohrdaten;18;1;380
SchichtbezogeneRohrdaten;36;9;0.04
LängenbezogeneRohrdaten;5;5
TgaNummer;29-001
Artikelnummern;R18D
");
		var rohr = Produkte(programData, datei).OfType<IRohr>().Single();

		// Copper from 8 to 9 mm radius, insulation from 9 to 18 mm: q = 2π / (ln(9/8)/380 + ln(18/9)/0.04) W/(m·K).
		Assert.Equal(2 * Math.PI / (Math.Log(9.0 / 8) / 380 + Math.Log(2) / 0.04), rohr.SpezifischerWärmeverlustInWProMK, 9);
	}

	[Fact]
	public void Pump_power_is_interpolated_between_the_levels_around_the_requested_head()
	{
		PumpLevel Stufe(string id, double förderhöhe, double leistung) =>
			new PumpLevel(id, new[] { new PumpCurveItem(0, förderhöhe, leistung), new PumpCurveItem(2, förderhöhe, leistung) });
		// Each of the three levels is flat across flows 0 to 2, so only the head decides the
		// power: head 4 → 30, head 6 → 50, head 8 → 80.
		var pumpe = new PhysicalPump(AvailablePumpOperatingModes.Both, new[] { Stufe("1", 4, 30), Stufe("2", 6, 50), Stufe("3", 8, 80) });

		// Head 5 lies halfway between levels 1 and 2: 30 + 0.5 · 20 = 40. Head 6 hits level 2
		// exactly. Head 9 is above every level and gives 0.
		Assert.Equal(40, pumpe.BerechneLeistungsAufnahme(1, 5), 9);
		Assert.Equal(50, pumpe.BerechneLeistungsAufnahme(1, 6), 9);
		Assert.Equal(0, pumpe.BerechneLeistungsAufnahme(1, 9));
		Assert.Equal("3", pumpe.MaxLevel.ID);
		Assert.Equal("1", pumpe.MinLevel.ID);
	}
}
