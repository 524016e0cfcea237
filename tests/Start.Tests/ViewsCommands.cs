/*
 * Runs the hydraulic view models, views and quick fixes through the start host on a drawing set up
 * by the constructor. That drawing has a pipe layer for each of the three trades and two
 * drinking-water lines with handles "1" and "2". Some tests type command lines into _host.Run and
 * search the host's accumulated output. Others resolve a quick fix from the document's container
 * or by name, give it its target (a message object, components or a section), call Execute(null)
 * and check the handles left in the drawing or the attributes changed. _output is one StringWriter
 * for the whole test, so each Contains check sees everything written since the plug-ins loaded.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Common.Exceptions;
using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.Services.QuickFixes;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Hydraulic.Cad.Errors;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Quickfixes;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>
	/// Jobs of the hydraulic view models (040), views (041) and quick fixes (057) through the start: loading, the
	/// trade toolbar of an opened drawing, commands that run without a calculated network, quick fixes on a message.
	/// </summary>
	public class ViewsCommands : StartJobs
	{
		/// <summary>
		/// Opened once per test; the erase tests compare its CadObjects against the two starting
		/// handles "1" and "2".
		/// </summary>
		private readonly IDwgDocument _document;

		public ViewsCommands()
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			// A pipe layer of each trade: the toolbar selects the first trade's layer.
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\"><Layer Name=\"DEND_TW\" Gewerk=\"FrischWasser\" Rohr=\"true\" />" +
				"<Layer Name=\"DEND_VL\" Gewerk=\"Heizung\" Rohr=\"true\" /><Layer Name=\"DEND_SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" />" +
				"<Line Handle=\"1\" Layer=\"DEND_TW\" Start=\"0,0,0\" End=\"5,0,0\" /><Line Handle=\"2\" Layer=\"DEND_TW\" Start=\"5,0,0\" End=\"5,5,0\" /></Drawing>");
			_document = (IDwgDocument)_host.OpenDrawing(fileName);
		}

		[Fact]
		public void PluginsLoadAndTheDrawingGetsTheTradeToolbar()
		{
			Assert.Contains("Plug-in geladen: Hydraulic.ViewModels (Talrovel.Studio.Hydraulic.ViewModels)", _output.ToString());
			Assert.Contains("Plug-in geladen: Talrovel.Studio.Hydraulic.Views (Talrovel.Studio.Hydraulic.Views.plugin)", _output.ToString());
			Assert.Contains("Plug-in geladen: Talrovel.Studio.Quickfixes (Talrovel.Studio.Quickfixes)", _output.ToString());

			var toolbar = _document.UnityContainer.Resolve<HaustechnikToolBarViewModel2>();
			var gewerkController = _host.UnityContainer.Resolve<IGewerkController>();

			// The toolbar shows the same trade instance the host's trade controller reports as
			// active, and it has one view model for each available trade.
			Assert.Same(gewerkController.AktivesGewerk, toolbar.SelectedGewerk);
			Assert.Equal(gewerkController.VerfügbareGewerke.Count(), toolbar.AvailableGewerkeViewModels.Length);

			// The toolbar's clicks as typed lines: an unknown name lists the names there are.
			_host.Run(new StringReader("Gewerk Lüftung\nGewerk heizung\nPanel Berechnen\nRegel Keine\n"));
			// The unknown trade is reported along with the four known names, and the run goes on
			// with the next line; the lower-case "heizung" on that next line still selects the
			// heating trade.
			Assert.Contains("Gewerk \"Lüftung\" gibt es nicht; es gibt: Trinkwasser, Heizung, Abwasser, HeizUndKühlLast", _output.ToString());
			Assert.Equal("Heizung", gewerkController.AktivesGewerk.Id);
			// "Panel Berechnen" comes after the switch to heating, so the calculate perspective it
			// opens is the heating one.
			Assert.Equal("HeizungBerechnenPerspective", _host.UnityContainer.Resolve<Talrovel.Studio.Engine.Perspectives.IPerspectiveController>().ActivePerspective.Id);
			// Only the start of the message is checked; an empty list of rules after the colon
			// also passes.
			Assert.Contains("Regel \"Keine\" gibt es nicht; es gibt: ", _output.ToString());
		}

		[Fact]
		public void TheHeatingSurfacesPanelOfAFloorPlanDoesNotOpenTheHeatLoadDrawingPerspective()
		{
			// A "Standard" drawing rather than a strand schema, with only a heating pipe layer.
			var fileName = Path.Combine(_folder, "grundriss.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Standard\"><Layer Name=\"DEND_VL\" Gewerk=\"Heizung\" Rohr=\"true\" /></Drawing>");
			var document = (IDwgDocument)_host.OpenDrawing(fileName);

			// The trade is chosen before the panel because panels are looked up among the selected
			// trade's panels.
			_host.Run(new StringReader("Gewerk HeizUndKühlLast\nPanel Heizflächen\n"));

			var gewerk = document.UnityContainer.Resolve<HaustechnikToolBarViewModel2>().SelectedGewerkViewModel;
			var heizflächen = gewerk.ActivePanel;
			// The heat-load trade's panels in their displayed order; the selected one is the
			// second.
			Assert.Equal(new[] { "Heizlast", "Heizflächen", "Dokumentieren" }, gewerk.Panels.Select(p => p.Name));
			Assert.Equal("Heizflächen", heizflächen.Name);
			Assert.NotEqual("HeizlastZeichnenPerspective", _host.UnityContainer.Resolve<Talrovel.Studio.Engine.Perspectives.IPerspectiveController>().ActivePerspective.Id);
			// A change to its perspective finds this panel, as the toolbar looks it up.
			Assert.Same(heizflächen, gewerk.Panels.First(p => p.PerspektiveId == heizflächen.PerspektiveId));
		}

		[Fact]
		public void CheckRuleOptionsDialogIsOpened()
		{
			_host.Run(new StringReader("EditPrüfregelOptionen\n"));

			Assert.Contains("Befehl EditPrüfregelOptionen ausgeführt.", _output.ToString());
		}

		[Fact]
		public void ShowComponentInfoListsTheComponentsOfTheSymbolLibrary()
		{
			// The command writes to the desktop, which is created here in case the test account
			// has none.
			var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "SymbolInfo.txt");
			Directory.CreateDirectory(Path.GetDirectoryName(path));

			// Notepad is not there: the command ends after writing the file.
			_host.Run(new StringReader("ShowComponentInfo\n"));

			// Four columns, then one per property of the library's symbols.
			var zeilen = File.ReadAllLines(path);
			// The header row of the tab-separated file.
			Assert.Equal("SymbolId\tObjektModelTyp\tProduktKategorie\tVDI Art/Typ\tDN\tHeizflächenTyp", zeilen[0]);
			// The tap symbol's row: no object model type, category Armatur, no VDI entry, DN 15
			// and no heating-surface type.
			Assert.Contains("TW_ZAPF\t\tArmatur\t\t15\t", zeilen);
			File.Delete(path);
		}

		[Fact]
		public void EraseQuickFixErasesTheFaultyEntities()
		{
			var quickFix = _document.UnityContainer.Resolve<EraseEntityQuickFix>();
			// The message names handle "1", so after Execute only line "2" should remain.
			quickFix.SetTargetFromObject(new EntityErrorWithEraseEntityFix(new DitaText("Fehler"), "1"));

			quickFix.Execute(null);

			Assert.Equal(new[] { "2" }, _document.CadDocument.CadObjects.Select(o => (string)o.Handle));
		}

		/// <summary>
		/// Resolves a quick fix by its class name in the Quickfixes namespace of the assembly that
		/// holds LockDimensionsCommand. It resolves through the document's container so the fix
		/// gets that document's services. The true flag makes a missing type throw instead of
		/// passing null to Resolve.
		/// </summary>
		private object QuickFix(string name) =>
			_document.UnityContainer.Resolve(typeof(Talrovel.Studio.Hydraulic.Views.Commands.LockDimensionsCommand).Assembly.GetType("Talrovel.Studio.Hydraulic.Views.Quickfixes." + name, true));

		[Fact]
		public void ComponentProductFixingQuickFixClearsTheFixedProduct()
		{
			var bauteil = new RohrnetzBauteil { ObjectId = "2" };
			// Both product fixings are set so the test can check that the quick fix clears each of
			// them.
			bauteil.Merkmale.FestgelegterDatanormLink = new Talrovel.Common.Domaintypes.DatanormLink("acme", "R18");
			bauteil.Merkmale.FestgelegteProduktfolgeId = "PF1";
			// SetBauteile returns the fix itself, which is then run as a QuickFix.
			var quickFix = (IRohrnetzBauteileQuickFix)QuickFix("BauteilProduktFestsetzungAufhebenQuickfix");

			((Talrovel.Common.UiServices.Messages.QuickFix)quickFix.SetBauteile(bauteil)).Execute(null);

			Assert.Null(bauteil.Merkmale.FestgelegterDatanormLink);
			Assert.Null(bauteil.Merkmale.FestgelegteProduktfolgeId);
		}

		[Fact]
		public void ComponentAttributeQuickFixAppliesTheKernelsAdjustmentToEachComponent()
		{
			var bauteile = new[] { new RohrnetzBauteil { ObjectId = "1" }, new RohrnetzBauteil { ObjectId = "2" } };
			var quickFix = (Talrovel.Common.UiServices.Messages.QuickFix)QuickFix("InvalidBauteilMerkmalQuickfix");
			// The exception carries the components and the adjustment delegate; the quick fix
			// applies the delegate to each component and takes DisplayNameAktion as its text.
			quickFix.SetTargetFromObject(new Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions.InvalidBauteilMerkmalException(bauteile, new DitaText("Fehler"),
				b => b.Merkmale.FestgelegteProduktfolgeId = "PF2") { DisplayNameAktion = "Produktfolge setzen" });

			quickFix.Execute(null);

			Assert.Equal(new[] { "PF2", "PF2" }, bauteile.Select(b => b.Merkmale.FestgelegteProduktfolgeId));
			Assert.Equal("Produktfolge setzen", quickFix.Text);
		}

		[Fact]
		public void ShowOptionsQuickFixRunsEditOptions()
		{
			((Talrovel.Common.UiServices.Messages.QuickFix)QuickFix("ShowOptionsDialogQuickfix")).Execute(null);

			Assert.Contains("Befehl EditOptions ausgeführt.", _output.ToString());
		}

		[Fact]
		public void SmartEraseQuickFixErasesTheInvalidComponentsInTheDrawingPerspective()
		{
			// Set up through the components property rather than a message object.
			var quickFix = (Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes.BauteileQuickfix)QuickFix("SmartEraseQuickfix");
			quickFix.RohrnetzBauteile = new[] { new RohrnetzBauteil { ObjectId = "2" } };

			quickFix.Execute(null);

			// Component "2" is erased by removing its drawing object, the line with handle "2".
			Assert.Equal(new[] { "1" }, _document.CadDocument.CadObjects.Select(o => (string)o.Handle));
		}

		[Fact]
		public void SmartEraseEntityQuickFixErasesTheFaultyEntities()
		{
			var quickFix = _document.UnityContainer.Resolve<SmartEraseEntityQuickFix>();
			quickFix.SetTargetFromObject(new EntityErrorWithSmartEraseEntityFix(new DitaText("Fehler"), "1"));

			quickFix.Execute(null);

			Assert.Equal(new[] { "2" }, _document.CadDocument.CadObjects.Select(o => (string)o.Handle));
		}

		[Fact]
		public void ZCoordinateQuickFixPutsThePipeSegmentsOnZero()
		{
			var linie = (Talrovel.Core.CadApi.GraphicPrimitives.CadLine)_document.CadDocument.CadObjects.Single(o => (string)o.Handle == "2");
			// Raises only the end point to z = 2, so the segment no longer lies on zero.
			linie.EndPoint = new Teigha.Geometry.Point3d(5, 5, 2);
			var quickFix = _document.UnityContainer.Resolve<SetRohrsegmentsZCoordinateToZeroQuickFix>();
			quickFix.SetTargetFromObject(new ZUngleich0RohrsegmentsError(new DitaText("Fehler"), "2"));

			quickFix.Execute(null);

			Assert.Equal(0, linie.EndPoint.Z);
		}

		[Fact]
		public void ZoomQuickFixesShowTheFirstAndThenEachNextFaultyEntity()
		{
			// Cast to the concrete CadDocument because ZoomedHandles, the record of what was last
			// zoomed to, is read from it.
			var cadDocument = (CadDocument)_document.CadDocument;
			var zoom = _document.UnityContainer.Resolve<ZoomEntityQuickFix>();
			// Of the handles "2" and "1" in the message, the plain zoom shows only the first one.
			zoom.SetTargetFromObject(new GeschosshoeheNullError(new DitaText("Fehler"), "2", "1"));
			var zoomNext = _document.UnityContainer.Resolve<ZoomNextEntityQuickFix>();
			// Each zoomNext run moves on to the next of the message's handles, "1" and then "2".
			zoomNext.SetTargetFromObject(new NoSimplePolygonError(new DitaText("Fehler"), "1", "2"));

			zoom.Execute(null);
			Assert.Equal(new[] { "2" }, cadDocument.ZoomedHandles.Select(h => (string)h));

			// Each run shows the next entity, after the last the first again.
			var gezeigt = new[] { 0, 1, 2 }.Select(i => { zoomNext.Execute(null); return (string)cadDocument.ZoomedHandles.Single(); }).ToArray();
			// Traced: the first run shows "1", the second "2", and the third wraps back to "1".
			Assert.Equal(new[] { "1", "2", "1" }, gezeigt);
		}

		[Fact]
		public void SectionProductFixingQuickFixClearsTheFixedPipeSequence()
		{
			// A freestanding section that belongs to no captured network.
			var teilstrecke = new Talrovel.Core.Hydraulic.Teilstrecken.Teilstrecke();
			teilstrecke.Merkmale.FestgelegteRohrFolgeId = "RF1";
			var quickFix = (Talrovel.Common.UiServices.Messages.QuickFix)QuickFix("TeilstreckenProduktFestsetzungAufhebenQuickfix");
			quickFix.SetTargetFromObject(new Talrovel.Studio.Hydraulic.Persistence.Exceptions.InvalidTeilstreckenProduktFestsetzungException(teilstrecke, new DitaText("Fehler")));

			quickFix.Execute(null);

			Assert.Null(teilstrecke.Merkmale.FestgelegteRohrFolgeId);
		}

		[Fact]
		public void SectionAttributeQuickFixAppliesTheKernelsAdjustment()
		{
			var teilstrecke = new Talrovel.Core.Hydraulic.Teilstrecken.Teilstrecke();
			var quickFix = (Talrovel.Common.UiServices.Messages.QuickFix)QuickFix("InvalidTeilstreckenMerkmalQuickfix");
			quickFix.SetTargetFromObject(new Talrovel.Core.Hydraulic.Services.Exceptions.InvalidTeilstreckenMerkmalException(new[] { teilstrecke }, new DitaText("Fehler"),
				t => t.Merkmale.FestgelegteRohrFolgeId = "RF2"));

			quickFix.Execute(null);

			// Not captured yet: the section of the message itself is adjusted.
			Assert.Equal("RF2", teilstrecke.Merkmale.FestgelegteRohrFolgeId);
		}

		[Fact]
		public void AddComponentQuickFixStartsInsertingTheMissingComponentInTheDrawingPerspective()
		{
			var quickFix = (Talrovel.Common.UiServices.Messages.QuickFix)QuickFix("AddBauteilQuickfix");
			// The missing object is named by its symbol id, which the quick fix passes to the
			// insert command.
			quickFix.SetTargetFromObject(new Talrovel.Core.PipeNetwork.Model.Exceptions.MissingDrawingObjectException(new DitaText("Fehler"), "TW_ZAPF"));

			quickFix.Execute(null);

			var perspectiveController = _host.UnityContainer.Resolve<Talrovel.Studio.Engine.Perspectives.IPerspectiveController>();
			// The insert runs in the drawing perspective of the active trade, which is drinking
			// water here.
			Assert.Equal("TrinkwasserZeichnenPerspective", perspectiveController.ActivePerspective.Id);
			// The last non-blank output line must report a finished command; the lines are trimmed
			// before the length check so that a trailing carriage return or blank line is skipped.
			Assert.Contains("ausgeführt.", _output.ToString().Split('\n').Last(l => l.Trim().Length > 0));
		}

		[Fact]
		public void DeleteDrawingObjectQuickFixErasesTheComponentsDrawingObjects()
		{
			// Resolved through its interface from the document's container; it has to be cast to
			// QuickFix before it can be executed.
			var quickFix = _document.UnityContainer.Resolve<IDeleteDrawingObjectQuickfix>();
			quickFix.SetBauteile(new RohrnetzBauteil { ObjectId = "2" });

			((Talrovel.Common.UiServices.Messages.QuickFix)quickFix).Execute(null);

			// Deleting component "2" erases line "2" and leaves line "1".
			Assert.Equal(new[] { "1" }, _document.CadDocument.CadObjects.Select(o => (string)o.Handle));
		}
	}
}
