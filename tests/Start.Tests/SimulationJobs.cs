/*
 * Drives the UPW export, schema generator and XRef wizard commands through the inherited host.
 * Each test writes a riser-scheme drawing containing the three trades' pipe layers, opens it,
 * types a command with its one dialog answer, and checks the written file, the console output or
 * the document's drawing. The XRef tests first fill the wizard's view model by reflection and
 * register that instance in the document's container. Output accumulates in _output across all
 * commands of one test.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Core.Upw;
using Talrovel.Core.Upw.Persistence;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the UPW export (048), the schema generator (043), the XRef wizard (053) and the simulation (039) through the start.</summary>
	[Collection("Console")]
	public class SimulationJobs : StartJobs
	{

		private void Öffne(string inhalt)
		{
			// The content is appended after the trade layers, so it can refer to KW, VL and SW.
			// The file name is the same in every test.
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			// The program layers of the three trades (the first trade gets a layer when the drawing opens).
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\"><Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" /><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" />"
				+ "<Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" />" + inhalt + "</Drawing>");
			Assert.True(_host.OpenDrawing(fileName) != null, _output.ToString());
		}

		/// <summary>Types the command and answers its file dialog with the file name (the next line of the start's input).</summary>
		private void Befehl(string befehl, string antwort)
		{
			// An empty answer still yields a complete line, which the tests use for prompts they
			// leave blank.
			_host.Run(new StringReader(befehl + "\n" + antwort + "\n"));
		}

		[Fact]
		public void ExportUpwOldWritesTheTradesSymbolsToAUpwFile()
		{
			// The active trade is the first one, drinking water.
			Öffne("<Layer Name=\"TW_Bauteil\" Gewerk=\"FrischWasser\" />"
				+ "<BlockReference Handle=\"7\" Layer=\"TW_Bauteil\" Block=\"PUMPE\" Position=\"1,2,0\"><Data Name=\"SymbolId\" Value=\"PUMPE\" /><Data Name=\"Connection.E\" Value=\"1,2,0\" /></BlockReference>"
				+ "<BlockReference Handle=\"8\" Layer=\"0\" Block=\"X\" Position=\"3,0,0\"><Data Name=\"SymbolId\" Value=\"X\" /></BlockReference>");
			var datei = Path.Combine(_folder, "export.upw");

			// Only block 7, on the trade layer TW_Bauteil, is exported. Block 8 sits on layer 0,
			// which has no trade, so it is left out.
			Befehl("ExportUpwOld", datei);

			Assert.True(File.Exists(datei), _output.ToString());
			var upw = UpwXmlSerializer.LoadUpw(datei);
			var bauteil = Assert.Single(upw.Components);
			Assert.Equal("7", bauteil.Id);
			Assert.Equal("PUMPE", bauteil.SymbolId);
			// The Connection.E data item becomes the single connection with id "E".
			Assert.Equal("E", bauteil.Connections.Single().Id);
		}

		[Fact]
		public void ExportUpwWritesTheCalculatedSectionsToAUpwFile()
		{
			// A cold-water pipe of the active trade (drinking water) with a tap at its end.
			Öffne("<Line Handle=\"5\" Layer=\"KW\" Start=\"0,0,0\" End=\"3,0,0\" /><BlockReference Handle=\"6\" Layer=\"KW\" Block=\"TW_ZAPF\" Position=\"3,0,0\">"
				+ "<Data Name=\"SymbolId\" Value=\"TW_ZAPF\" /><Data Name=\"Connection.A1\" Value=\"3,0,0\" /></BlockReference>");
			var datei = Path.Combine(_folder, "export.upw");

			Befehl("ExportUpw", datei);

			Assert.True(File.Exists(datei), _output.ToString());
			var upw = UpwXmlSerializer.LoadUpw(datei);
			// Pipe 5 becomes a PipeSegment with two connections, one at each end. Tap 6 has only
			// Connection.A1. Both use the PWC medium of the drinking-water layer KW, and ordering
			// by Id puts "5" first.
			Assert.Equal(new[] { ("5", "PipeSegment", UpwMedium.PWC, 2), ("6", "TW_ZAPF", UpwMedium.PWC, 1) },
				upw.Components.Select(c => (c.Id, c.SymbolId, c.Medium, c.Connections.Count())).OrderBy(c => c.Id));
		}

		[Fact]
		public void ExportUpwReportsAFileThatCannotBeWrittenAsAMessage()
		{
			Öffne("<Line Handle=\"5\" Layer=\"KW\" Start=\"0,0,0\" End=\"3,0,0\" />");
			// The folder "fehlt" is never created, so the file cannot be written.
			var datei = Path.Combine(_folder, "fehlt", "export.upw");

			Befehl("ExportUpw", datei);

			// The command still completes: the failure only shows up as an error message, and no
			// file is left behind.
			Assert.Contains("Befehl ExportUpw ausgeführt.", _output.ToString());
			Assert.Contains("Meldung Error: ", _output.ToString());
			Assert.False(File.Exists(datei));
		}

		[Fact]
		public void StartSchemaGeneratorRefusesADrawingThatIsNotEmpty()
		{
			Öffne("<Line Handle=\"1\" Layer=\"0\" Start=\"0,0,0\" End=\"5,0,0\" />");

			// The empty answer satisfies the command's prompt.
			Befehl("StartSchemaGenerator", "");

			// The single line on layer 0 counts as one drawing object, which is enough for the
			// generator to refuse.
			Assert.Contains("bereits 1 Zeichnungsobjekte enthält", _output.ToString());
		}

		[Fact]
		public void StartSchemaGeneratorRunsOnAnEmptyRiserDrawing()
		{
			// Layers only: no drawing objects.
			Öffne("<Layer Name=\"HZ_Rohr\" Gewerk=\"Heizung\" Rohr=\"true\" />");

			Befehl("StartSchemaGenerator", "");

			Assert.DoesNotContain("StartSchemaGenerator abgebrochen", _output.ToString());
			Assert.DoesNotContain("nicht verfügbar", _output.ToString());
		}

		/// <summary>The wizard's pages as the user fills them: the drawing added through the first page's file dialog.</summary>
		private object XRefAssistent(Talrovel.Studio.CadApi.DocumentHandling.IDwgDocument dokument, string geschoss)
		{
			// With throwOnError set to true, a wizard type that cannot be loaded fails here
			// immediately instead of returning null.
			var viewModelTyp = Type.GetType("Talrovel.Studio.CadApi.XRefWizard.XRefViewModel, Talrovel.Studio.CadApi.XRefWizard", true);
			var viewModel = dokument.UnityContainer.Resolve(viewModelTyp);
			// Registering the resolved instance makes every later resolution of the type in this
			// container return this filled model.
			dokument.UnityContainer.RegisterInstance(viewModelTyp, viewModel);
			// The add-drawing command reads its file answer from console input, so the drawing's
			// path is queued there first.
			Console.SetIn(new StringReader(geschoss + "\n"));
			((System.Windows.Input.ICommand)viewModelTyp.GetProperty("AddDrawingCommand").GetValue(viewModel)).Execute(null);
			return viewModel;
		}

		[Fact]
		public void SetXRefInsertsTheChosenDrawingAsAnExternalReferenceOnLayer0()
		{
			Öffne("<Layer Name=\"A\" />");
			var dokument = (Talrovel.Studio.CadApi.DocumentHandling.IDwgDocument)_host.ProjectServices.ActiveProject.ActiveDocument;
			var geschoss = Path.Combine(_folder, "EG.dwg");
			// The inserted block is named after this file without its extension, EG.
			File.WriteAllText(geschoss, "");
			XRefAssistent(dokument, geschoss);

			Befehl("SetXRef", "");

			Assert.Contains("Befehl SetXRef ausgeführt.", _output.ToString());
			var vd = ((Talrovel.Studio.CadApi.VectorDrawProvider.DocumentHandling.VectorDrawDocument)dokument.CadDocument.Drawing).vdDocument;
			var block = Assert.Single(vd.Blocks);
			Assert.Equal("EG", block.Name);
			Assert.Equal(Path.GetFullPath(geschoss), block.ExternalReferencePath);
			// The insert of that block is the only entity, at scale 1 because the drawing has no
			// unit set.
			var insert = Assert.IsType<VectorDraw.Professional.vdFigures.vdInsert>(Assert.Single(vd.ActiveLayOut.Entities));
			Assert.Same(block, insert.Block);
			Assert.Equal(1, insert.Xscale);
			Assert.Equal("0", dokument.CadDocument.Drawing.Layers.ActiveLayer.Name);
		}

		[Fact]
		public void SetXRefInsertsTheDrawingAsABlockChosenOnTheBindingPageScaledToTheDrawingsUnit()
		{
			Öffne("");
			var dokument = (Talrovel.Studio.CadApi.DocumentHandling.IDwgDocument)_host.ProjectServices.ActiveProject.ActiveDocument;
			var vd = ((Talrovel.Studio.CadApi.VectorDrawProvider.DocumentHandling.VectorDrawDocument)dokument.CadDocument.Drawing).vdDocument;
			// Sets the host drawing's unit to millimetres, which the scale below is derived from.
			vd.InsUnits = VectorDraw.Professional.vdObjects.vdDocument.InsUnitsEnum.Millimeters;
			var geschoss = Path.Combine(_folder, "OG.dwg");
			File.WriteAllText(geschoss, "");
			var viewModel = XRefAssistent(dokument, geschoss);
			((System.Windows.Input.ICommand)viewModel.GetType().GetProperty("ExecuteBindingCommand").GetValue(viewModel)).Execute(Talrovel.Studio.CadApi.XRefWizard.Enums.BindingTypes.BindAsBlock);

			Befehl("SetXRef", "");

			var block = Assert.Single(vd.Blocks);
			Assert.Null(block.ExternalReferencePath);
			var insert = Assert.IsType<VectorDraw.Professional.vdFigures.vdInsert>(Assert.Single(vd.ActiveLayOut.Entities));
			Assert.Same(block, insert.Block);
			// A drawing without unit is read as metres: 1000 mm each.
			Assert.Equal(1000, insert.Xscale, 6);
		}
	}
}
