/*
 * Drives the product-sequence editor through its view model on the data that Editor sets up. The
 * tests cover loading per trade, creating, renaming and deleting sequences, editing articles, and
 * the Datanorm and VDI checks. They also cover the checks for tees and for pressure loss, which
 * write their report to the file chosen in the save dialog, and the search for connectable
 * fittings. Each test builds a fresh Editor and loads it through Geladen. Commands that validate
 * run through Prüfe, so their async work has finished before the assertions.
 */
using System.IO;
using System.Linq;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.BauteilLibrary.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Xunit;

public class ProduktFolgenEditorTests
{
	[Fact]
	public void Loading_builds_the_component_tree_of_the_active_trade_with_its_sequences_and_articles()
	{
		var editor = new Editor().Geladen();
		var vm = editor.ViewModel;

		// A catalogue component with product sequences per trade shows the drinking-water ones.
		Assert.Equal(new[] { "Kupferrohr", "TW-ANSCHLUSSVERSCHRAUBUNGEN" }, vm.BauteilViewModels.Select(b => b.DisplayName));
		Assert.Equal(new[] { "Rohr", "Rohr lang" }, editor.Bauteil("Kupferrohr").AktiveProduktFolgeViewModels.Select(p => p.DisplayName));
		var artikel = editor.Folge("TW-ANSCHLUSSVERSCHRAUBUNGEN", "Name").ArtikelViewModels;
		// Only R18 has an article in the material repository. W15 and W16 show that their link was
		// not found.
		Assert.Equal(new[] { "Kupferrohr 18x1", "DatanormLink acme-W15 nicht gefunden", "DatanormLink acme-W16 nicht gefunden" }, artikel.Select(a => a.DisplayName));
		Assert.Equal("ACME", artikel[0].Hersteller);

		// The products of the technical data are offered per VDI 3805 sheet.
		Assert.Empty(vm.SelectedVdiItems);
		// Choosing sheet 29 offers the three products of the catalogue.
		vm.SelectedBlatt = 29;
		Assert.Equal(new[] { "acme-R18", "acme-W15", "acme-W16" }, vm.SelectedVdiItems.Select(p => p.DatanormLink.ToString()).OrderBy(s => s));

		// Another trade shows its own components and sequences.
		vm.SelectedGewerk = vm.AvailableGewerke.Single(g => g.Id == "Heizung");
		// For heating only the pipe group with W15 exists.
		Assert.Equal(new[] { "Kupferrohr" }, vm.BauteilViewModels.Select(b => b.DisplayName));
		Assert.Equal(new[] { "Heizungsrohr" }, editor.Bauteil("Kupferrohr").AktiveProduktFolgeViewModels.Select(p => p.DisplayName));
		vm.SelectedGewerk = vm.AvailableGewerke.Single(g => g.Id == "Abwasser");
		Assert.Equal(new[] { "AW-ANSCHLUSSVERSCHRAUBUNGEN", "Kupferrohr" }, vm.BauteilViewModels.Select(b => b.DisplayName));
	}

	[Fact]
	public void A_new_sequence_gets_a_free_name_and_the_lowest_free_id_and_is_saved_and_can_be_renamed_and_deleted()
	{
		var editor = new Editor().Geladen();
		var vm = editor.ViewModel;
		var bauteil = editor.Bauteil("TW-ANSCHLUSSVERSCHRAUBUNGEN");
		var gruppe = bauteil.AktiveProduktfolgenGruppe;

		vm.SelectedItem = bauteil;
		vm.NewProduktfolge.Execute(null);

		// The names Name and Zweite are taken, so the suggestion appends (1). The dialog accepts
		// it unchanged.
		Assert.Equal("Name(1)", editor.EingabeVorschlag);
		var neu = Assert.IsType<Talrovel.Studio.ProduktFolgenEditor.ViewModels.ProduktFolgeViewModel>(vm.SelectedItem);
		Assert.Equal(("1", "Name(1)"), (neu.Produktfolge.Id, neu.DisplayName));
		Assert.Contains(neu.Produktfolge, gruppe.Produktfolgen);
		Assert.Contains(neu, bauteil.AktiveProduktFolgeViewModels);
		// Creating the sequence saves its group with the trade that is active.
		Assert.Equal((gruppe, "Trinkwasser"), editor.Gespeichert.Last());

		// A name must be given and must not be used by another sequence of the component.
		neu.DisplayName = "Zweite";
		// Zweite is already used by another sequence of the component. The empty name that follows
		// is refused as well.
		Assert.False(vm.CanRenameActiveProduktfolge(neu));
		neu.DisplayName = "";
		Assert.False(vm.CanRenameActiveProduktfolge(neu));
		neu.DisplayName = "Dritte";
		Assert.True(vm.CanRenameActiveProduktfolge(neu));

		// An empty sequence is deleted without asking.
		Assert.True(vm.CanDeleteSelectedProduktFolge());
		vm.DeleteSelectedProduktFolge();
		Assert.DoesNotContain(neu.Produktfolge, gruppe.Produktfolgen);
		Assert.DoesNotContain(neu, bauteil.AktiveProduktFolgeViewModels);
		// The deletion adds a second save after the one from creation.
		Assert.Equal(2, editor.Gespeichert.Count);

		// Cancelling the name input creates nothing.
		editor.Eingabe = vorschlag => null;
		vm.SelectedItem = bauteil;
		vm.NewProduktfolge.Execute(null);
		Assert.Equal(2, gruppe.Produktfolgen.Count);
	}

	[Fact]
	public void Articles_are_added_switched_and_deleted_in_the_selected_sequence_and_each_change_is_saved()
	{
		var editor = new Editor().Geladen();
		var vm = editor.ViewModel;
		var folge = editor.Folge("TW-ANSCHLUSSVERSCHRAUBUNGEN", "Zweite");
		vm.SelectedItem = folge;

		var artikel = vm.AddAndCreateArtikelViewModel(Editor.R18);
		Assert.Equal("Kupferrohr 18x1", artikel.DisplayName);
		Assert.Equal(new[] { Editor.R18 }, folge.Produktfolge.Produkte.Select(p => p.DatanormLink));

		artikel.Aktiv = !artikel.Aktiv;
		Assert.Equal(artikel.Aktiv, folge.Produktfolge.Produkte.Single().IsEnabled);
		// Adding the article and switching it leave exactly one save. The deletion below adds the
		// second.
		Assert.Single(editor.Gespeichert);

		vm.DeleteArtikelViewModels(new[] { artikel });
		Assert.Empty(folge.Produktfolge.Produkte);
		Assert.Equal(2, editor.Gespeichert.Count);
	}

	[Fact]
	public void Validation_against_Datanorm_and_VDI_marks_articles_sequences_and_components()
	{
		var editor = new Editor().Geladen();
		var vm = editor.ViewModel;
		var folge = editor.Folge("TW-ANSCHLUSSVERSCHRAUBUNGEN", "Name");

		// Only R18 is a Datanorm article.
		editor.Prüfe(vm.ValidateProduktfolgenForDatanormCommand);
		// The flags follow the order R18, W15, W16.
		Assert.Equal(new bool?[] { true, false, false }, folge.ArtikelViewModels.Select(a => a.IsStatusOk));
		// Sequence Name holds the unknown articles. The empty sequence Zweite passes.
		Assert.Equal(new bool?[] { false, true }, editor.Bauteil("TW-ANSCHLUSSVERSCHRAUBUNGEN").AktiveProduktFolgeViewModels.Select(p => p.IsStatusOk));
		// Kupferrohr comes first and passes. The group holding Name fails.
		Assert.Equal(new bool?[] { true, false }, vm.BauteilViewModels.Select(b => b.IsStatusOk));

		// All three are products of the technical data.
		editor.Prüfe(vm.ValidateProduktfolgenForVdiCommand);
		Assert.All(folge.ArtikelViewModels, a => Assert.True(a.IsStatusOk));
		Assert.All(vm.BauteilViewModels, b => Assert.True(b.IsStatusOk));
	}

	[Fact]
	public void The_tee_check_of_the_pipe_sequences_saves_the_missing_tees_to_an_error_log()
	{
		var editor = new Editor().Geladen();

		editor.Prüfe(editor.ViewModel.ValidateTstückeCommand);

		// Only the sequences of the pipe-sequence symbol are checked: both hold the DN 15 pipe and no tee.
		var zeilen = File.ReadAllLines(editor.Speicherort);
		Assert.Equal(4, zeilen.Length);
		Assert.Contains("Rohrfolge '0-Rohr': Fehler bei T-Stück-Prüfung. Größte gefundene Rohr-DN ist '15'. Es gibt kein T-Stück, bei dem alle Anschlüsse mindestens diese Nennweite haben.", zeilen);
		Assert.Contains(zeilen, z => z.StartsWith("Rohrfolge '0-Rohr lang': Fehler bei T-Stück-Prüfung. Symmetrisches T-Stück zum Rohr"));
	}

	/// <summary>A component class registered for drinking water whose pressure loss depends on the nominal width.</summary>
	public class NennweitenBauteil : RohrnetzBauteil, IBauteilMitNennweitenAbhängigerDruckverlustBerechnung
	{
	}

	[Fact]
	public void The_pressure_loss_check_builds_each_article_with_the_component_class_of_its_trade_and_reports_duplicate_ids()
	{
		var editor = new Editor();
		// Registered before loading, so that articles of drinking water are built with
		// NennweitenBauteil.
		editor.BauteilFactory.Register("Trinkwasser", componentKind.NOT_SPECIFIED, typeof(NennweitenBauteil));
		editor.Geladen();

		editor.Prüfe(editor.ViewModel.ValidateDruckverlustBerechnungCommand);

		var zeilen = File.ReadAllLines(editor.Speicherort);
		// The duplicate id comes first. The two sequences sharing id 0 then each get a line about
		// missing fittings with pressure-loss calculation.
		Assert.Equal("Doppelte Produktfolgen-ID '0' in Bauteil 'ROHR-KUPFER' von Gewerk Trinkwasser.", zeilen[0]);
		Assert.Equal(2, zeilen.Count(z => z.EndsWith("Bauteil implementiert IBauteilMitNennweitenAbhängigerDruckverlustBerechnung. Einbauteile mit Druckverlustberechnung fehlen")));
		Assert.Equal(3, zeilen.Length);
	}

	[Fact]
	public void Connectable_fittings_are_the_articles_with_a_connection_that_fits_one_of_the_selected_article()
	{
		var editor = new Editor().Geladen();
		var vm = editor.ViewModel;
		var folge = editor.Folge("TW-ANSCHLUSSVERSCHRAUBUNGEN", "Name");
		vm.SelectedItem = folge;
		// The pipe R18 is the selected article, and the other articles are marked against its
		// connections.
		vm.SelectedArtikelViewModel = folge.ArtikelViewModels[0];

		vm.ShowConnectableFittingsCommand.Execute(null);

		// The pipe's press connections of form B fit the elbow with form C, not the one with form B.
		Assert.Equal(new[] { "", "kompatibel", "" }, folge.ArtikelViewModels.Select(a => a.Kampatibel));
	}
}
