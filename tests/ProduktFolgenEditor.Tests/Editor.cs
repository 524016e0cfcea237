/*
 * Builds the product-sequence editor view model the way the program does, on in-memory data, so
 * that tests can drive it and read back what it saved. A catalogue is written from the Blatt29
 * template and loaded into a VDI data provider. Groups of product sequences live in the Gruppen
 * dictionary. Interface proxies from Fake stand in for the repositories and the dialogs. A test
 * calls Geladen before using ViewModel, and can set Eingabe to answer the name dialog. Warte
 * blocks until the async void work started by a call has ended, so assertions see the finished
 * state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Services.Persistence;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.UiServices.StandardDialogs;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Model;
using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Produktdaten;
using Talrovel.Core.Produktdaten.Repository.Repositories;
using Talrovel.Core.Produktdaten.Vdi3805Provider;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Services;
using Talrovel.Core.Products;
using Talrovel.Material.Articles.Contract;
using Talrovel.Material.Articles.Contract.Model;
using Talrovel.Material.Articles.Contract.Repositories;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.ProduktFolgenEditor.Services;
using Talrovel.Studio.ProduktFolgenEditor.ViewModels;

/// <summary>
/// The product-sequence editor as the program builds it, over a VDI 3805 sheet 29 catalogue (pipe R18 with press
/// connections of form B, elbows W15 of form C and W16 of form B), the articles of the Datanorm catalogue (only R18
/// has one) and product sequences of the trades kept in memory.
/// </summary>
internal class Editor
{
	internal const string Rohrsymbol = "ROHR-KUPFER";

	/// <summary>
	/// The template holds four placeholders for connection lines, filled in by the constructor. The
	/// first two belong to W15 and the last two to W16. The pipe R18 has press connections of form
	/// B.
	/// </summary>
	private const string Blatt29 = "Vorlaufdatensatz;29;ACME;20240101;Rohrsysteme\n" + Katalog.Vorlauf + @"
Produktelemetdaten;1;Kupferrohr;DN
Einsatzbereiche;1
QuerschnittsbezogeneRohrdaten;15;18;1;;;110;16000
AbmessungsbezogeneRohrAnschlussdaten
Anschlussdaten;1;Eingang;B;Pressen;DN;15;;;15;0
Anschlussdaten;2;Ausgang;B;Pressen;DN;15;;;15;0
SchalenbezogeneRohrdaten;0.0015
SchichtbezogeneRohrdaten;18;1;380
LängenbezogeneRohrdaten;5;5
TgaNummer;29-001
Artikelnummern;R18
Produktelemetdaten;2;Bogen;DN
Einsatzbereiche;2
AbmessungsbezogeneFormstückdaten;Bogen 90° 15;1;110;16000;;90
{0}
{1}
AbmessungsbezogeneFormstückAnschlussdaten;Doppelmuffenkrümmer;0.7;1;2
TgaNummer;29-002
Artikelnummern;W15
Produktelemetdaten;2;Bogen;DN
Einsatzbereiche;2
AbmessungsbezogeneFormstückdaten;Bogen 90° 15;1;110;16000;;90
{2}
{3}
AbmessungsbezogeneFormstückAnschlussdaten;Doppelmuffenkrümmer;0.7;1;2
TgaNummer;29-003
Artikelnummern;W16
";

	/// <summary>
	/// R18 is the only link for which the material repository returns an article.
	/// </summary>
	internal static readonly DatanormLink R18 = new DatanormLink("acme", "R18");
	internal static readonly DatanormLink W15 = new DatanormLink("acme", "W15");
	internal static readonly DatanormLink W16 = new DatanormLink("acme", "W16");

	/// <summary>Product-sequence groups by trade and symbol.</summary>
	internal readonly Dictionary<(string Gewerk, string Symbol), ProduktfolgenGruppe> Gruppen = new Dictionary<(string, string), ProduktfolgenGruppe>();

	/// <summary>The groups saved, with their trade.</summary>
	internal readonly List<(ProduktfolgenGruppe Gruppe, string Gewerk)> Gespeichert = new List<(ProduktfolgenGruppe, string)>();

	internal readonly BauteilFactory BauteilFactory = new BauteilFactory();

	internal readonly string ProgramData = Katalog.ProgramData();

	/// <summary>
	/// The suggestion that the editor last passed to the name dialog.
	/// </summary>
	internal string EingabeVorschlag;

	/// <summary>
	/// Turns the suggestion into the dialog's answer. By default it accepts the suggestion, and
	/// returning null acts as cancelling.
	/// </summary>
	internal Func<string, string> Eingabe = vorschlag => vorschlag;

	internal readonly ProduktFolgenEditorViewModel ViewModel;

	internal Editor()
	{
		// Ids 0 and 2 leave 1 as the lowest free id for a new sequence in this group.
		Gruppe("Trinkwasser", "TW-ANSCHLUSSVERSCHRAUBUNGEN", NeueFolge("0", "Name", R18, W15, W16), NeueFolge("2", "Zweite"));
		Gruppe("Abwasser", "AW-ANSCHLUSSVERSCHRAUBUNGEN", NeueFolge("0", "Abwasser"));
		// Both pipe sequences of drinking water share id 0, which gives the duplicate-id report of
		// the pressure-loss check.
		Gruppe("Trinkwasser", Rohrsymbol, NeueFolge("0", "Rohr", R18), NeueFolge("0", "Rohr lang", R18));
		Gruppe("Heizung", Rohrsymbol, NeueFolge("0", "Heizungsrohr", W15));

		// W15 gets connections of form C and W16 gets connections of form B.
		var katalog = Katalog.Datei(ProgramData, "blatt29.vdi", string.Format(Blatt29,
			Katalog.Anschluss(1, "E", "C", "0.05;0;0", "1;0;0"), Katalog.Anschluss(2, "A", "C", "0;0.05;0", "0;1;0"),
			Katalog.Anschluss(1, "E", "B", "0.05;0;0", "1;0;0"), Katalog.Anschluss(2, "A", "B", "0;0.05;0", "0;1;0")));
		var provider = new VdiDatenProvider(Katalog.HerstellerRepository(ProgramData), Katalog.Lade(katalog), new Katalog.KeineErweiterungen());
		var productData = new UnfilteredProductData(ProgramData, default)
		{
			TechnischeDatenRepository = new TechnischeDatenRepository(new ITechnischeDatenProvider[] { provider }, new ProgressManager()),
			GewerksProduktfolgenGruppenRepository = Fake.Of<IGewerksProduktfolgenGruppenRepository>(
				("GetProduktfolgenGruppen", a => Gruppen.Where(g => g.Key.Gewerk == (string)a[0]).Select(g => g.Value).ToArray()),
				("GetProduktfolgenGruppe", a => Gruppen[((string)a[1], (string)a[0])]),
				("SaveProduktfolgenGruppe", a => { Gespeichert.Add(((ProduktfolgenGruppe)a[0], (string)a[1])); return null; }))
		};
		var productServices = new ProductServices(productData, ProgramData)
		{
			AnschlussKompatibilitätsService = new AnschlussKompatibilitätsService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProgramData"))
		};
		// The only component. Because it has a group of product sequences per trade, its sequences
		// change with the selected trade.
		var kupferrohr = Fake.Of<IComponent>(
			("get_Id", a => new ComponentId(Rohrsymbol)),
			("get_Name", a => "Kupferrohr"),
			("get_ComponentKind", a => componentKind.NOT_SPECIFIED),
			("get_ComponentProductInformation", a => new ComponentProductInformation { HatProduktfolgenGruppeProGewerk = true }));
		var bauteile = Fake.Of<IComponentRepository>(
			("get_Components", a => new[] { kupferrohr }),
			("GetComponent", a => ((ComponentId)a[0]).Id == Rohrsymbol ? kupferrohr : null));
		var artikel = Fake.Of<IArticle>(("get_ShortText1", a => "Kupferrohr "), ("get_ShortText2", a => "18x1"));
		var materialRepository = Fake.Of<IMaterialRepository>(
			("TryGetArticle", a => ((ArticleLink)a[0]).ArtikelNummer == "R18" ? artikel : null));
		var herstellerRepository = Fake.Of<IManufacturerRepository>(
			("TryGetManufacturer", a => (string)a[0] == "acme" ? new Manufacturer { Name = "ACME" } : null));
		var progress = new ConsoleProgressIndicator();
		var gewerkController = Fake.Of<IGewerkController>(
			("get_AktivesGewerk", a => Gewerk.Trinkwasser),
			("get_VerfügbareGewerke", a => Gewerk.Gewerke.ToArray()));
		// The third argument is the suggested text. It is stored in EingabeVorschlag before
		// Eingabe decides the answer.
		var inputBox = Fake.Of<IInputBoxDialog>(("GetString", a => Eingabe(EingabeVorschlag = (string)a[2])));
		// The variable is declared first so that the lambda can refer to the proxy it is assigned
		// to.
		ITalrovelFileDialog fileDialog = null;
		fileDialog = Fake.Of<ITalrovelFileDialog>(("ShowSaveFileDialog", a =>
		{
			// Relies on Fake storing property sets. The name the editor set is moved into the
			// program-data folder, and true reports that the dialog was confirmed.
			fileDialog.FileName = Path.Combine(ProgramData, fileDialog.FileName);
			return (bool?)true;
		}));
		_fileDialog = fileDialog;
		// Only the pipe-sequence symbol counts as a pipe sequence, which limits the tee check to
		// the groups of ROHR-KUPFER.
		var rohrfolgen = Fake.Of<ITeilstreckenTypToBauteilIdMapper>(("IsRohrFolgeSymbolId", a => (string)a[0] == Rohrsymbol));

		var validierung = new ProduktfolgenValidierungsService(bauteile, productData, productServices, materialRepository, progress, BauteilFactory);
		ViewModel = new ProduktFolgenEditorViewModel(materialRepository, herstellerRepository, bauteile, productData, validierung, progress,
			inputBox, fileDialog, null, new ConfigurationDataRepository(ProgramData), gewerkController, new[] { rohrfolgen }, productServices);
	}

	private readonly ITalrovelFileDialog _fileDialog;

	/// <summary>Where the save dialog puts the file the user saves (a file in the program-data folder).</summary>
	internal string Speicherort => _fileDialog.FileName;

	private void Gruppe(string gewerk, string symbol, params Produktfolge[] folgen) =>
		Gruppen[(gewerk, symbol)] = new ProduktfolgenGruppe { Id = symbol, Produktfolgen = folgen.ToList() };

	private static Produktfolge NeueFolge(string id, string name, params DatanormLink[] artikel) => new Produktfolge
	{
		Id = id,
		Name = name,
		Produkte = artikel.Select(link => new ProduktfolgeItem { DatanormLink = link, IsEnabled = true }).ToList()
	};

	/// <summary>Loads the editor the way its dialog does and waits until it is ready.</summary>
	internal Editor Geladen()
	{
		// Initialize starts async work, so the editor is only ready once Warte returns.
		Warte(ViewModel.Initialize);
		return this;
	}

	/// <summary>Runs a command of the editor and waits until its validation has finished.</summary>
	internal void Prüfe(System.Windows.Input.ICommand command) => Warte(() => command.Execute(null));

	/// <summary>Runs the call and waits until the async work it started has ended.</summary>
	private static void Warte(Action aufruf)
	{
		// Async void methods report their start and end to the SynchronizationContext that is
		// current when they begin, so the counter must be installed before the call.
		var zähler = new Zähler();
		var vorher = SynchronizationContext.Current;
		SynchronizationContext.SetSynchronizationContext(zähler);
		try
		{
			aufruf();
		}
		finally
		{
			// The previous context is restored even if the call throws, so the counter only sees
			// work started inside the call.
			SynchronizationContext.SetSynchronizationContext(vorher);
		}
		// Waits up to 10 seconds for every started operation to end, and fails the test if any is
		// still open.
		Xunit.Assert.True(SpinWait.SpinUntil(() => zähler.Offen == 0, 10000));
	}

	/// <summary>Counts the async void methods started and not yet ended under it.</summary>
	private class Zähler : SynchronizationContext
	{
		/// <summary>
		/// Continuations may end on thread-pool threads, so the count only changes through
		/// Interlocked.
		/// </summary>
		internal int Offen;

		public override void OperationStarted() => Interlocked.Increment(ref Offen);

		public override void OperationCompleted() => Interlocked.Decrement(ref Offen);
	}

	internal BauteilViewModel Bauteil(string name) => ViewModel.BauteilViewModels.Single(b => b.DisplayName == name);

	internal ProduktFolgeViewModel Folge(string bauteil, string name) => Bauteil(bauteil).AktiveProduktFolgeViewModels.Single(p => p.DisplayName == name);
}
