/*
 * Drives the labelling features end to end through the started host. Each test writes a small
 * riser-scheme drawing to the test folder, opens it and selects the waste-water trade. It then
 * either types commands through _host.Run or resolves providers, template selectors and view
 * models from that trade's container and calls them directly. Console.Out is captured in _console,
 * where command prompts and user messages land. The inherited _output carries host log lines such
 * as plug-in loads and command completions. Tests that read section values first run
 * RecalculateResults, and template tests write an empty template file before the selector is
 * reset, so the selector finds exactly that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Alt.Contracts;
using Talrovel.Beschriftung.Alt.Contracts.Entities;
using Talrovel.Beschriftung.Alt.Contracts.Model;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Beschriftung.UI;
using Talrovel.Beschriftung.UI.Daten;
using Talrovel.Beschriftung.UI.ViewModels;
using Talrovel.Common.Exceptions;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Enities.MarkerEntities;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Teigha.Geometry;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the labelling (the labelling UI plug-in 009, the 027 adapter with the label models 002-005, 050) through the start.</summary>
	[Collection("Console")]
	public partial class BeschriftungJobs : StartJobs
	{
		/// <summary>
		/// Collects everything written to Console.Out during one test. Checks use Contains, so a
		/// message from an earlier step stays findable after later commands, as with the refused
		/// MoveLabelling.
		/// </summary>
		private readonly StringWriter _console = new StringWriter();

		public BeschriftungJobs()
		{
			// Redirects the process-wide console. xUnit builds a new instance per test, so each
			// test starts with an empty writer, and the Console collection keeps these tests from
			// running in parallel with other members of that collection.
			Console.SetOut(_console);
		}

		/// <summary>A waste-water stack 1 (0,3 down to 0,0) and the pipe 2 leaving its foot; one layer of each trade.</summary>
		private const string Netz =
			"<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" /><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" />"
			+ "<Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
			+ "<Line Handle=\"1\" Layer=\"SW\" Start=\"0,3,0\" End=\"0,0,0\" /><Line Handle=\"2\" Layer=\"SW\" Start=\"0,0,0\" End=\"3,0,0\" />";

		/// <summary>
		/// Writes Netz inside a Strangschema drawing to zeichnung.xml, opens it through the project
		/// services and selects the waste-water trade before returning. Every call overwrites the
		/// same file, so a test calls it once.
		/// </summary>
		private IDwgDocument Öffne()
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\">" + Netz + "</Drawing>");
			var document = (IDwgDocument)_host.ProjectServices.OpenDocument(fileName);
			// Run reads its input line by line, so every command and every answer to a prompt ends
			// with a newline.
			_host.Run(new StringReader("Gewerk Abwasser\n"));
			return document;
		}

		[Fact]
		public void TheAdapterRegistersTheLabelProvidersOfEachTradeOnDrawingOpen()
		{
			var document = Öffne();

			// The load message is a host log line, so it is searched in _output rather than in
			// _console.
			Assert.Contains("Plug-in geladen: Adapter (Talrovel.Studio.Beschriftung.Adapter)", _output.ToString());
			// Each trade has its own container, so the same interface resolves to a different
			// adapter per trade; the check compares type names only.
			Assert.Equal("TrinkwasserBeschriftungsDatenProviderAdapter", document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<IBeschriftungsDatenProviderAlt>().GetType().Name);
			Assert.Equal("HeizungsBeschriftungsDatenProviderAdapter", document.GetGewerkContainer(HeizungsGewerk.Gewerk).Resolve<IBeschriftungsDatenProviderAlt>().GetType().Name);
			Assert.Equal("AbwasserBeschriftungsDatenProviderAdapter", document.GetGewerkContainer(AbwasserGewerk.Gewerk).Resolve<IBeschriftungsDatenProviderAlt>().GetType().Name);
		}

		[Fact]
		public void APipeOfTheCalculatedNetworkGetsTheTextOfItsSection()
		{
			var document = Öffne();
			// Without a calculated result the pipe has no section number to put into the text.
			_host.Run(new StringReader("RecalculateResults\n"));
			var gewerk = document.GetGewerkContainer(AbwasserGewerk.Gewerk);
			// Handle 2 is the horizontal pipe from 0,0 to 3,0.
			var rohr = document.CadDocument.GetEntityRepository().TryGetEntity(new CadHandle("2"));

			var provider = gewerk.Resolve<IBeschriftungsDatenProviderAlt>();

			Assert.NotNull(provider.TryGetBeschriftungsObjectTyp(rohr));
			// The format gets the section number, giving for example "TS 1"; the pattern accepts
			// any number because the calculation does the numbering.
			Assert.Matches(@"^TS \d+$", provider.GetBeschriftungsText(rohr, "Teilstreckennummer", "TS {0}"));
			Assert.Contains(provider.GetAvailableBeschriftungsMerkmale(rohr), v => v.Description == "Anzahl WCs");
		}
		/// <summary>Opens the drawing with a label above pipe 2.</summary>
		private (IDrawing zeichnung, BeschriftungsEntity beschriftung) ÖffneMitBeschriftung()
		{
			// Builds on Öffne and returns the only label in the drawing, so the drawing must hold
			// no other label when it is called.
			var document = Öffne();
			var zeichnung = document.CadDocument.Drawing;
			var rohr = (IBeschriftbareEntity)zeichnung.GetEntityRepository().GetEntity("2");
			// The settings are assigned first because the symbol is built from
			// rohr.Beschriftung.Settings.
			rohr.Beschriftung.Settings = new BeschriftungsSetting { TextStyle = BeschriftungsTextStyles.Normal, TextOrientation = TextOrientation.Horizontal };
			// The label is placed at 1,1 and refers to the point 1,0 on the pipe, with the fixed
			// text "DN 100".
			new BeschriftungsSymbol(new Point3d(1, 1, 0), new Point3d(1, 0, 0), rohr, rohr.Beschriftung.Settings, "DN 100").AddToDrawing(zeichnung);
			return (zeichnung, zeichnung.GetEntityRepository().GetEntities<BeschriftungsEntity>().Single());
		}

		[Fact]
		public void LabelsAreMovedAndAllDeletedAsTypedAtTheStart()
		{
			var (zeichnung, beschriftung) = ÖffneMitBeschriftung();
			// The position before the move is kept so the offset can be checked afterwards.
			var alt = ((CadBlockReference)beschriftung.GetCadObject()).Position;

			// only labels are moved: the pipe is refused
			_host.Run(new StringReader("MoveLabelling\n2\n"));
			// The refusal is a message to the user, so it appears on the console and not in the
			// host log.
			Assert.Contains("Dieser Befehl darf nur auf Beschriftungen angewendet werden.", _console.ToString());

			// Answers: the label's handle, the base point 0,0,0 and the target 1,2,0, which gives
			// a displacement of (1,2,0).
			_host.Run(new StringReader($"MoveLabelling\n{beschriftung.Handle}\n0,0,0\n1,2,0\n"));

			var verschoben = zeichnung.GetEntityRepository().GetEntities<BeschriftungsEntity>().Single();
			// The move replaces the label with a new entity under a new handle, so the label is
			// read again from the repository instead of through the old reference.
			Assert.NotEqual(beschriftung.Handle, verschoben.Handle);
			// For an old position p the new block position must be exactly p + (1,2,0).
			Assert.Equal(alt + new Vector3d(1, 2, 0), ((CadBlockReference)verschoben.GetCadObject()).Position);
			// After a manual move, the pipe's settings mark the position as individual.
			Assert.True(((IBeschriftbareEntity)zeichnung.GetEntityRepository().GetEntity("2")).Beschriftung.Settings.IsIndividualPosition);

			// DeleteAllLabels needs no further input and removes every label entity.
			_host.Run(new StringReader("DeleteAllLabels\n"));

			Assert.Empty(zeichnung.GetEntityRepository().GetEntities<BeschriftungsEntity>());
			Assert.Contains("Befehl DeleteAllLabels ausgeführt.", _output.ToString());
		}

		[Fact]
		public void HiddenCommandsPlaceALabelAtTheFreeSpotAndShowBoundingBoxAndLine()
		{
			var (zeichnung, beschriftung) = ÖffneMitBeschriftung();

			// OptiPos: the label goes to the free spot of the search region nearest the origin
			_host.Run(new StringReader($"OptiPos\n{beschriftung.Handle}\n5,15,9,19\n"));
			// Unlike MoveLabelling, OptiPos keeps the same entity, so the original reference still
			// reads the new box. The input 5,15,9,19 gives the region's corners, and the label's
			// lower-left corner lands on 5,15 to three decimals.
			var box = beschriftung.GetCadObject().GetBoundingBox();
			Assert.Equal(5, box.BottomLeft.X, 3);
			Assert.Equal(15, box.BottomLeft.Y, 3);

			// a region smaller than the label has no position
			_host.Run(new StringReader($"OptiPos\n{beschriftung.Handle}\n0,0,0.01,0.01\n"));
			Assert.Contains("Keine optimale Position gefunden", _console.ToString());

			// Draws the bounding box of pipe 2 as a polyline on the temporary layer.
			_host.Run(new StringReader("ShowBoundingBox\n2\n"));
			// Single requires exactly one polyline on the temporary layer, so an earlier leftover
			// frame would fail the test.
			var rahmen = zeichnung.CadObjects.OfType<CadPolyLine>().Single(p => p.LayerID == zeichnung.Layers.GetTemporaryLayer().Name);
			// The pipe runs from 0,0 to 3,0, so its box has zero height and these two corners.
			Assert.Equal(new Point3d(0, 0, 0), rahmen.GetBoundingBox().BottomLeft);
			Assert.Equal(new Point3d(3, 0, 0), rahmen.GetBoundingBox().TopRight);

			_host.Run(new StringReader("ShowBoundingLine\n2\n"));
			// The bounding line is not a drawing object; it is attached to the pipe entity as a
			// marker.
			Assert.Contains(zeichnung.GetEntityRepository().GetEntity("2").Markers, m => m is BoundingLine2dMarkerEntity);
		}

		[Fact]
		public void LabelTemplatesOfTheProjectAreReadWrittenAndCopied()
		{
			var document = Öffne();
			// The template lives in the project folder as "Standard" plus the template file
			// extension.
			var datei = Path.Combine(_folder, "Standard" + BeschriftungsVorlage.FileExtension);
			// An empty data set is written so the file exists and can be read.
			new BeschriftungsVorlageDataSet().WriteXml(datei);
			var selector = document.GetGewerkContainer(AbwasserGewerk.Gewerk).Resolve<IBeschriftungsVorlagenSelectorViewModel>();
			// ResetVorlagen scans the folder again; the Single below proves it finds only this
			// file.
			selector.ResetVorlagen();

			var vorlage = Assert.Single(selector.AvailableVorlagen);
			Assert.Equal(datei, vorlage.FileName);
			vorlage.SaveBeschriftungsSetting("Abwasser;Rohr", new BeschriftungsSetting
			{
				Merkmale = "Teilstreckennummer", MerkmalFormat = "TS {0}", TextStyle = BeschriftungsTextStyles.Normal,
				TextOrientation = TextOrientation.RotatedRechtsUm90Grad, Positionierung = BeschriftungsPosition.Links, IsByDefaultEnabled = true
			});

			// A fresh instance reads from disk, which proves SaveBeschriftungsSetting wrote to the
			// file and did not only change memory.
			var gelesen = new BeschriftungsVorlage(datei).GetBeschriftungsSetting(null, "Abwasser;Rohr");
			Assert.Equal("TS {0}", gelesen.MerkmalFormat);
			Assert.Equal(TextOrientation.RotatedRechtsUm90Grad, gelesen.TextOrientation);
			Assert.Equal(BeschriftungsPosition.Links, gelesen.Positionierung);
			Assert.True(gelesen.IsByDefaultEnabled);
			// A key with no row gives null, not an exception.
			Assert.Null(new BeschriftungsVorlage(datei).GetBeschriftungsSetting(null, "Heizung;Rohr"));

			// The copy is created next to the source under the new name and carries over the saved
			// rows.
			var kopie = vorlage.CreateCopy("Kopie");
			Assert.Equal(Path.Combine(_folder, "Kopie" + BeschriftungsVorlage.FileExtension), kopie.FileName);
			Assert.Equal("Teilstreckennummer", kopie.GetBeschriftungsSetting(null, "Abwasser;Rohr").Merkmale);

			// a template that cannot be read is reported to the user
			Assert.Throws<InvalidUserOperationException>(() => new BeschriftungsVorlage(Path.Combine(_folder, "fehlt" + BeschriftungsVorlage.FileExtension)).DataSet);
		}

		[Fact]
		public void ACopyUnderTheNameOfAnExistingTemplateGetsTheNextFreeName()
		{
			// Called only so the project and its folder are in place; the opened drawing is not
			// used.
			Öffne();
			var vorlage = new BeschriftungsVorlage(Path.Combine(_folder, "Standard" + BeschriftungsVorlage.FileExtension));
			new BeschriftungsVorlageDataSet().WriteXml(vorlage.FileName);
			// The first copy takes the name Kopie, so the next copy with that name becomes Kopie
			// (1).
			vorlage.CreateCopy("Kopie");

			var kopie = vorlage.CreateCopy("Kopie");

			Assert.Equal(Path.Combine(_folder, "Kopie (1)" + BeschriftungsVorlage.FileExtension), kopie.FileName);
			Assert.True(File.Exists(kopie.FileName));
		}
			[Fact]
		public void ARefreshOfTheLabelsWritesTheTextOfTheCalculatedSection()
		{
			var document = Öffne();
			_host.Run(new StringReader("RecalculateResults\n"));
			// the refresh the new results start runs in the background: the label is drawn after it
			var anwendung = (Talrovel.Studio.Engine.Services.Application.ApplicationController)_host.UnityContainer.Resolve<Talrovel.Studio.Engine.Services.Application.IApplicationController>();
			// Waits up to 20 seconds until the console shows the refresh started after the
			// calculation and the application window is enabled again. The test's own label is
			// placed only after this, so that refresh does not act on it.
			var bis = DateTime.Now.AddSeconds(20);
			while ((!_console.ToString().Contains("Beschriften...") || anwendung.ApplicationWindowDisabled > 0) && DateTime.Now < bis)
			{
				System.Threading.Thread.Sleep(50);
			}
			var zeichnung = document.CadDocument.Drawing;
			var rohr = (IBeschriftbareEntity)zeichnung.GetEntityRepository().GetEntity("2");
			// Merkmale and the format are set so a refresh has a section text to write.
			rohr.Beschriftung.Settings = new BeschriftungsSetting { Merkmale = "Teilstreckennummer", MerkmalFormat = "TS {0}", TextStyle = BeschriftungsTextStyles.Normal, TextOrientation = TextOrientation.Horizontal };
			// The text "alt" marks the label as not yet refreshed.
			new BeschriftungsSymbol(new Point3d(1, 1, 0), new Point3d(1, 0, 0), rohr, rohr.Beschriftung.Settings, "alt").AddToDrawing(zeichnung);

			// as the plug-in runs it on a refresh request of the pipe's trade
			document.GetGewerkContainer(AbwasserGewerk.Gewerk).Resolve<IGewerkAndDocumentEventAggregator>().Publish(new RefreshBeschriftungEvent(new[] { "2" }));

			var ende = DateTime.Now.AddSeconds(20);
			// Polls every 100 ms until the text differs from "alt" or 20 seconds pass; after a
			// timeout the assertion below fails on the old text.
			while (zeichnung.GetEntityRepository().GetEntities<BeschriftungsEntity>().Single().BeschriftungsText == "alt" && DateTime.Now < ende)
			{
				System.Threading.Thread.Sleep(100);
			}
			Assert.Matches(@"^TS \d+$", zeichnung.GetEntityRepository().GetEntities<BeschriftungsEntity>().Single().BeschriftungsText);
		}

		/// <summary>The dialog's OK button.</summary>
		private static void Ok(Talrovel.Common.ViewModels.TalrovelDialogViewModel viewModel) =>
			viewModel.GetType().GetMethod("Ok", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(viewModel, null);

		[Fact]
		public void TheTemplateManagerCopiesTheSelectedTemplateAndTheTemplateEditorSavesIt()
		{
			var document = Öffne();
			var datei = Path.Combine(_folder, "Standard" + BeschriftungsVorlage.FileExtension);
			new BeschriftungsVorlageDataSet().WriteXml(datei);
			var gewerk = document.GetGewerkContainer(AbwasserGewerk.Gewerk);
			var selector = gewerk.Resolve<IBeschriftungsVorlagenSelectorViewModel>();
			selector.ResetVorlagen();

			// The manager's active page preselects the only template found by the reset above.
			var manager = gewerk.Resolve<Talrovel.Common.UiServices.ViewModels.IDialogViewer<BeschriftungsVorlagenManagerViewModel>>().ViewModel;
			Assert.Equal(datei, manager.ActivePage.SelectedVorlage.FileName);
			// the name of the copy is typed into the input box
			Console.SetIn(new StringReader("Kopie\n"));
			// The command asks for the copy's name on Console.In, which is set just before it
			// runs.
			manager.CreateNewVorlageFromCopyCommand.Execute(null);

			var kopie = Path.Combine(_folder, "Kopie" + BeschriftungsVorlage.FileExtension);
			Assert.True(File.Exists(kopie));
			// The page lists the original and the copy.
			Assert.Equal(2, manager.ActivePage.AvailableVorlagen.Count);
			// the copy becomes the project's default template
			selector.ResetVorlagen();
			Assert.Equal(kopie, selector.SelectedVorlage.FileName);

			var editor = gewerk.Resolve<Talrovel.Common.UiServices.ViewModels.IDialogViewer<BeschriftungsVorlagenEditorViewModel>>().ViewModel;
			// Assigning the template sets the header, which ends with the template's name.
			editor.BeschriftungsVorlage = selector.SelectedVorlage;
			Assert.Matches("^Beschriftungsvorlage bearbeiten: .*Kopie$", editor.HeaderText);
			// a row the user adds in the dialog's grid
			editor.BeschriftungsVorlage.DataSet.BeschriftungsSettings.Rows.Add("Abwasser;Rohr", true, "Teilstreckennummer", "TS {0}", (short)0, BeschriftungsTextStyles.Normal, (short)0, false);
			// OK on the editor writes the edited data set to the copy's file.
			Ok(editor);

			Assert.Equal("TS {0}", new BeschriftungsVorlage(kopie).GetBeschriftungsSetting(null, "Abwasser;Rohr").MerkmalFormat);
			// The original file is untouched by the edit of the copy.
			Assert.Null(new BeschriftungsVorlage(datei).GetBeschriftungsSetting(null, "Abwasser;Rohr"));
		}

		[Fact]
		public void TheLabelEditorShowsTheChosenVariablesOfAPipeAndSavesThemInTheTemplate()
		{
			var document = Öffne();
			// The preview shows calculated values, so the network is calculated first.
			_host.Run(new StringReader("RecalculateResults\n"));
			var datei = Path.Combine(_folder, "Standard" + BeschriftungsVorlage.FileExtension);
			new BeschriftungsVorlageDataSet().WriteXml(datei);
			var gewerk = document.GetGewerkContainer(AbwasserGewerk.Gewerk);
			gewerk.Resolve<IBeschriftungsVorlagenSelectorViewModel>().ResetVorlagen();
			var rohr = (IBeschriftbareEntity)document.CadDocument.GetEntityRepository().GetEntity("2");
			// The editor starts from these settings, with one variable and its format.
			rohr.Beschriftung.Settings = new BeschriftungsSetting { Merkmale = "Teilstreckennummer", MerkmalFormat = "TS {0}", TextStyle = BeschriftungsTextStyles.Normal };

			// as the label editor (IEntityBeschriftungsEditor) gets it for its dialog
			var editor = gewerk.Resolve<BeschriftungsEditorViewModel>();
			// Loads the pipe into the editor, which fills the selected variables from Merkmale and
			// builds the preview.
			editor.SetzeZuBeschriftendeEntity(rohr);

			Assert.Equal("Teilstreckennummer", ((BeschriftungsVariableAlt)editor.MerkmalEditorViewModel.SelectedItems.Single()).PropertyName);
			Assert.Matches(@"^TS \d+$", editor.PreviewText);

			// a second variable: the format is made anew and the preview shows each on its own line
			editor.MerkmalEditorViewModel.Select(editor.MerkmalEditorViewModel.NotSelectedItems.Cast<BeschriftungsVariableAlt>().First(v => v.Description == "Anzahl WCs"));
			Assert.StartsWith("Teilstreckennummer;", editor.BeschriftungsSettings.Merkmale);
			// One line per variable, split on the platform newline.
			Assert.Equal(2, editor.PreviewText.Split(new[] { Environment.NewLine }, StringSplitOptions.None).Length);
			// The indexer returns null for MerkmalFormat, so the rebuilt format raises no message.
			Assert.Null(editor["MerkmalFormat"]);

			// the original settings stay until the user confirms
			Assert.Equal("Teilstreckennummer", rohr.Beschriftung.Settings.Merkmale);
			// Saving as default writes the settings into the project template instead of keeping
			// them on the pipe only.
			editor.SaveAsDefault = true;
			Ok(editor);

			// Settings saved as the default are no longer marked as individual to this pipe.
			Assert.False(editor.BeschriftungsSettings.IsIndividualLabel);
			// The template rows are keyed by the object type the provider reports for the pipe, so
			// the same key is used for the lookup.
			var typ = gewerk.Resolve<IBeschriftungsDatenProviderAlt>().TryGetBeschriftungsObjectTyp((CadEntity)rohr);
			Assert.Equal(editor.BeschriftungsSettings.Merkmale, new BeschriftungsVorlage(datei).GetBeschriftungsSetting(null, typ).Merkmale);
		}

		/// <summary>An analysis rule of the kernel with one result class.</summary>
		private class Regel : Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse.IAnalyseRule
		{
			/// <summary>
			/// The name becomes the legend's title text next to the single result item.
			/// </summary>
			public Regel(string name) { Name = name; }
			public string Name { get; }
			public bool CanExecute => true;
			/// <summary>
			/// Every call returns one item, "&lt; 1 m/s" in green, so each legend holds exactly two
			/// texts.
			/// </summary>
			public Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse.AnalyseErgebnis Execute() => new Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse.AnalyseErgebnis
			{
				Items = new[] { new Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse.AnalyseErgebnisItem { Name = "< 1 m/s", Color = System.Drawing.Color.Green } },
			};
		}

		[Fact]
		public void TheAnalysisLegendIsReplacedByANewOneAndUpdatedWhenTheRuleIsShown()
		{
			var document = Öffne();
			// Shows the analysis panel, which the next line looks up in the selected trade's
			// toolbar.
			_host.Run(new StringReader("Panel Analysieren\n"));
			// the kernel stand-in's rule repositories hold no rules: the panel is given the rules it shows
			var analyse = document.UnityContainer.Resolve<HaustechnikToolBarViewModel2>().SelectedGewerkViewModel.Panels.OfType<AnalysePanelViewModel>().Single().AnalyseViewModel;
			// For each block reference, joins its block's texts in sorted order with "|" and keeps
			// those containing "m/s". The texts "Füllungsgrad" and "< 1 m/s" give "< 1
			// m/s|Füllungsgrad".
			string[] Legendentexte() => document.CadDocument.CadObjects.OfType<CadBlockReference>()
				.Select(b => string.Join("|", b.ReferencedBlock.GraphicObjects.OfType<CadText>().Select(t => t.Text).OrderBy(t => t))).Where(t => t.Contains("m/s")).ToArray();

			analyse.SelectedRule = new Regel("Fließgeschwindigkeit");
			// The two corner points of the legend's area.
			_host.Run(new StringReader("CreateAnalysisLegend\n10,10,14,13\n"));
			analyse.SelectedRule = new Regel("Füllungsgrad");
			// A second legend in another place replaces the first, so only one legend with the new
			// title remains.
			_host.Run(new StringReader("CreateAnalysisLegend\n20,10,24,13\n"));

			Assert.Equal(new[] { "< 1 m/s|Füllungsgrad" }, Legendentexte());

			// the panel shows another rule: the legend in the drawing follows it
			analyse.SelectedRule = new Regel("Gefälle");
			// Calls the handler the panel runs when a rule is shown, with no component colours;
			// the existing legend is then redrawn with the selected rule's name.
			typeof(Talrovel.Core.Hydraulic.UI.Common.ViewModels.Analyse.AnalyseViewModel).GetMethod("OnAccentuate", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(analyse, new object[] { new Talrovel.Core.Hydraulic.UI.Common.ViewModels.Analyse.AccentuationEventArgs { ComponentAccentuations = new Dictionary<string, System.Drawing.Color?>() } });

			Assert.Equal(new[] { "< 1 m/s|Gefälle" }, Legendentexte());
		}
	}
}
