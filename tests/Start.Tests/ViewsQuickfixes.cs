/*
 * Runs the quick fixes of the hydraulic views and of the quick-fix plug-in on a drawing with two
 * pipes (1, 2), a tap block 3 raised to z = 2 with connections 1 and 2, a riser symbol 4, storey
 * frames 5 and 6, and a radiator 7. QuickFix041 finds a views quick fix by name, and QuickFix057
 * resolves a plug-in quick fix by type and aims it at a message. Befehl registers a command object
 * in the document container, so a quick fix that resolves that command type there gets the test's
 * object, and the test can read what it was handed. The checks read CAD objects, entities,
 * markers, the zoom point or the active perspective.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.EntityModel.Enities.MarkerEntities;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.EntityModel.Pipework.Errors;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.Cad.Commands;
using Talrovel.Studio.Hydraulic.Cad.Errors;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Quickfixes;
using Teigha.Geometry;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>
	/// The quick fixes of the hydraulic views (041) and of the quick-fix plug-in (057) on the entities of a drawing opened
	/// at the start: pipes, a drawn component, a riser symbol, two storey frames and a radiator.
	/// </summary>
	public class ViewsQuickfixes : StartJobs
	{
		/// <summary>
		/// Opened in the constructor, so each test of this class starts on its own fresh drawing.
		/// </summary>
		private readonly IDwgDocument _document;

		public ViewsQuickfixes()
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			// The tap's connections 1 and 2 lie at 4,5,2 and 6,5,2, one unit either side of its
			// position 5,5,2, each followed by its layer after the semicolon.
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\" ActiveLayer=\"DEND_TW\"><Layer Name=\"DEND_TW\" Gewerk=\"FrischWasser\" Rohr=\"true\" />" +
				"<Line Handle=\"1\" Layer=\"DEND_TW\" Start=\"0,0,0\" End=\"5,0,0\" /><Line Handle=\"2\" Layer=\"DEND_TW\" Start=\"5,0,0\" End=\"5,5,0\" />" +
				"<BlockReference Handle=\"3\" Layer=\"DEND_TW\" Block=\"TW_ZAPF\" Position=\"5,5,2\"><Data Name=\"SymbolId\" Value=\"TW_ZAPF\" />" +
				"<Data Name=\"Connection.1\" Value=\"4,5,2;DEND_TW\" /><Data Name=\"Connection.2\" Value=\"6,5,2;DEND_TW\" /></BlockReference>" +
				"<BlockReference Handle=\"4\" Layer=\"DEND_TW\" Block=\"STRANG\" Position=\"1,1,0\"><Data Name=\"StrangId\" Value=\"S1\" /></BlockReference>" +
				"<BlockReference Handle=\"5\" Layer=\"0\" Block=\"ETAGE\" Position=\"0,0,0\"><Data Name=\"Etage\" Value=\"0\" /></BlockReference>" +
				"<BlockReference Handle=\"6\" Layer=\"0\" Block=\"ETAGE\" Position=\"0,10,0\"><Data Name=\"Etage\" Value=\"1\" /></BlockReference>" +
				"<BlockReference Handle=\"7\" Layer=\"0\" Block=\"HK\" Position=\"8,0,0\"><Data Name=\"HeizflaechenTyp\" Value=\"Heizkoerper\" />" +
				"<Data Name=\"HeizflaechenZuordnung\" Value=\"R1\" /></BlockReference></Drawing>");
			// The cast assumes the open succeeded; otherwise the helpers below fail on first use.
			_document = (IDwgDocument)_host.OpenDrawing(fileName);
		}

		/// <summary>
		/// Single throws if no object or more than one object has the handle, so a wrongly erased
		/// or duplicated object fails the test here.
		/// </summary>
		private CadGraphicObject Objekt(string handle) => _document.CadDocument.CadObjects.Single(o => (string)o.Handle == handle);

		/// <summary>
		/// Looks the entity up in the repository by handle and casts it to the requested type.
		/// </summary>
		private T Entity<T>(string handle) where T : Talrovel.Core.EntityModel.Enities.CadEntity => (T)_document.CadDocument.GetEntityRepository().TryGetEntity(new CadHandle(handle));

		/// <summary>
		/// Resolves from the document container by full name in the assembly of
		/// LockDimensionsCommand; a wrong name throws, because throwOnError is true.
		/// </summary>
		private QuickFix QuickFix041(string name) =>
			(QuickFix)_document.UnityContainer.Resolve(typeof(Talrovel.Studio.Hydraulic.Views.Commands.LockDimensionsCommand).Assembly.GetType("Talrovel.Studio.Hydraulic.Views.Quickfixes." + name, true));

		/// <summary>
		/// Resolves the quick fix from the document container and aims it at the message before
		/// returning it, so callers only need Execute.
		/// </summary>
		private QuickFix QuickFix057<T>(Message message) where T : QuickFix
		{
			var quickFix = _document.UnityContainer.Resolve<T>();
			quickFix.SetTargetFromObject(message);
			return quickFix;
		}

		/// <summary>A command that waits for the user in the drawing: the one the quick fix hands over, to see what it got.</summary>
		private T Befehl<T>() where T : Talrovel.Studio.Engine.CommandModel.StudioCommand, new()
		{
			// RegisterInstance makes later resolves of T in the document container return this
			// very object, so what the quick fix sets on the command can be read afterwards.
			var befehl = new T();
			_document.UnityContainer.RegisterInstance(befehl);
			return befehl;
		}

		/// <summary>
		/// The active perspective is read from the host container, not the document.
		/// </summary>
		private string AktivePerspektive => _host.UnityContainer.Resolve<IPerspectiveController>().ActivePerspective.Id;

		[Fact]
		public void RotateQuickFixTurnsTheComponent()
		{
			var quickFix = QuickFix041("RotateBauteile180Quickfix");
			// The message names the tap block 3 as lying against the flow direction.
			quickFix.SetTargetFromObject(new Talrovel.Core.Hydraulic.Services.Exceptions.BauteilNichtInFließrichtungException(new[] { new RohrnetzBauteil { ObjectId = "3" } }, new DitaText("Fehler")));

			quickFix.Execute(null);

			// The block's Rotation must read 180 after the quick fix.
			Assert.Equal(180, ((CadBlockReference)Objekt("3")).Rotation);
			// Turning 180 about the position 5,5,2 moves connection 1 from 4,5,2 to 6,5,2 (5 + (5
			// − 4) = 6).
			Assert.Equal(new Point3d(6, 5, 2), Entity<RohrnetzEntity>("3").Connections.Single(c => c.ConnectionName == "1").VerbindungsPunkt);
		}

		[Fact]
		public void ReplaceQuickFixGivesTheComponentTheNeededSymbol()
		{
			var quickFix = QuickFix041("ReplaceBauteileQuickfix");
			// The exception carries the symbol TW_ZAPF2 that the block must get as its SymbolId.
			quickFix.SetTargetFromObject(new Talrovel.Core.Hydraulic.Services.Exceptions.InvalidBauteilExceptionWithReplaceQuickFix(new[] { new RohrnetzBauteil { ObjectId = "3" } }, "TW_ZAPF2", new DitaText("Fehler")));

			quickFix.Execute(null);

			Assert.Equal("TW_ZAPF2", Objekt("3").Data["SymbolId"]);
		}

		[Fact]
		public void ReplaceBendsQuickFixReplacesTheBendByAPipe()
		{
			var quickFix = QuickFix041("ReplaceBögenQuickFix");
			quickFix.SetTargetFromObject(new Talrovel.Core.Hydraulic.Services.Exceptions.InvalidBogenException(new[] { new RohrnetzBauteil { ObjectId = "3" } }, new DitaText("Fehler")));

			quickFix.Execute(null);

			Assert.Equal("TrinkwasserZeichnenPerspective", AktivePerspektive);
			// The new pipe is the one line that is neither 1 nor 2.
			var rohr = _document.CadDocument.CadObjects.OfType<CadLine>().Single(l => (string)l.Handle != "1" && (string)l.Handle != "2");
			// It runs between the block's two connection points, 4,5,2 and 6,5,2, and then the
			// block 3 itself must be gone.
			Assert.Equal(new[] { new Point3d(4, 5, 2), new Point3d(6, 5, 2) }, new[] { rohr.StartPoint, rohr.EndPoint });
			Assert.DoesNotContain(_document.CadDocument.CadObjects, o => (string)o.Handle == "3");
		}

		[Fact]
		public void AssignProductQuickFixStopsAtTheProductDialogInTheEditingPerspective()
		{
			var bauteil = new Talrovel.Core.Hydraulic.Bauteile.Einbauteile.Pumpe { ObjectId = "3" };
			// A pump with a fixed product sequence PF1, which must still be there after the quick
			// fix, since no product is chosen.
			bauteil.Merkmale.FestgelegteProduktfolgeId = "PF1";
			// Resolved in the trade's container: it publishes to the trade of the drawing.
			var quickFix = (QuickFix)_document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve(
				typeof(Talrovel.Studio.Hydraulic.Views.Commands.LockDimensionsCommand).Assembly.GetType("Talrovel.Studio.Hydraulic.Views.Quickfixes.BauteilProduktZuweisenQuickfix", true));
			quickFix.SetTargetFromObject(new Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions.UngültigesBauteilProduktException(new[] { bauteil }, new DitaText("Fehler")));

			// Starts in the drawing perspective so the switch to the editing perspective below is
			// a visible change.
			_host.Run(new StringReader("Panel Zeichnen\n"));

			// The product dialog (WPF) is not there: nothing is chosen, the product stays.
			quickFix.Execute(null);

			Assert.Equal("EditierenPerspective", AktivePerspektive);
			Assert.Equal("PF1", bauteil.Merkmale.FestgelegteProduktfolgeId);
		}

		[Fact]
		public void PipeQuickFixesStartSmartPipeAtTheOpenConnectionOnItsLayer()
		{
			var addPipe = QuickFix041("AddPipeQuickfix");
			// The open connection is given as the model point (5, 0, 5) for the drinking-water
			// medium, with no components.
			addPipe.SetTargetFromObject(new Talrovel.Core.Hydraulic.Services.Exceptions.NichtVerbundenerAnschlussException(new IRohrnetzBauteil[0],
				new System.Windows.Media.Media3D.Point3D(5, 0, 5), Talrovel.Common.Domaintypes.Hydraulik.Medium.Trinkwasser, new DitaText("Fehler")));
			// Registered before Execute so the quick fix hands its start point and layer to this
			// command object.
			var smartPipe = Befehl<SmartPipeCommand>();

			// The connection's model position in the riser drawing (Y and Z swapped).
			addPipe.Execute(null);

			Assert.Equal("TrinkwasserZeichnenPerspective", AktivePerspektive);
			// Model X 5 stays X, model Z 5 becomes Y, and model Y 0 becomes Z, which gives 5,5,0.
			Assert.Equal(new Point3d(5, 5, 0), smartPipe.StartPoint);
			// DEND_TW is the drawing's only pipe layer and also its ActiveLayer.
			Assert.Equal("DEND_TW", smartPipe.LayerId);

			var fehler = new NichtVerbundenerRohrnetzAnschlussError(new DitaText("Fehler"), "3");
			var anschluss = new CadEntityConnection { VerbindungsPunkt = new Point3d(5, 5, 2), LayerID = "DEND_TW" };
			// The plug-in's quick fix takes the start point from the connection passed to Execute
			// as it stands, with no axis swap, so Z stays 2.
			QuickFix057<SmartPipeQuickFix>(fehler).Execute(anschluss);
			Assert.Equal(new Point3d(5, 5, 2), smartPipe.StartPoint);

			// Connect components: the same command, which removes the message when it ends.
			smartPipe.TerminationAction = null;
			QuickFix057<BauteilNabindenQuickFix>(fehler).Execute(anschluss);
			Assert.NotNull(smartPipe.TerminationAction);
		}

		[Fact]
		public void MarkerQuickFixesMarkTheFaultyEntity()
		{
			var fehler = new NichtVerbundenerRohrnetzAnschlussError(new DitaText("Fehler"), "3");
			var bauteil = Entity<RohrnetzEntity>("3");

			// The arrow marker is placed at the connection point passed to Execute.
			QuickFix057<ArrowMarkerQuickFix>(fehler).Execute(new CadEntityConnection { VerbindungsPunkt = new Point3d(5, 5, 2) });
			var pfeil = bauteil.Markers.OfType<ArrowMarkerEntity>().Single();
			Assert.Equal(new Point3d(5, 5, 2), pfeil.MarkerPosition);

			// Each run of the default quick fix shows the error markers or takes them away.
			var markieren = QuickFix057<EntityDefaultQuickFix>(fehler);
			// The first run adds exactly one error marker to entity 3, and the second run removes
			// it again.
			markieren.Execute(null);
			Assert.Single(bauteil.Markers.OfType<ErrorMarkerEntity>());
			markieren.Execute(null);
			Assert.Empty(bauteil.Markers.OfType<ErrorMarkerEntity>());
		}

		[Fact]
		public void NetworkEntitiesZCoordinateQuickFixPutsTheComponentsOnZero()
		{
			QuickFix057<SetRohrnetzEntitiesZCoordinateToZeroQuickFix>(new ZUngleich0RohrnetzEntitiesError(new DitaText("Fehler"), "3")).Execute(null);

			// The block's position keeps X and Y and loses its height: 5,5,2 becomes 5,5,0.
			Assert.Equal(new Point3d(5, 5, 0), ((CadBlockReference)Objekt("3")).Position);
		}

		[Fact]
		public void ZoomToArrowQuickFixShowsTheFaultyPosition()
		{
			// The arrow position is given as a WPF Point3D and is expected back as the document's
			// zoom point, a Point3d with the same coordinates.
			var fehler = new KreuzstückErrorMessage(new DitaText("Fehler"), "1") { ArrowPosition = new System.Windows.Media.Media3D.Point3D(5, 0, 0) };

			QuickFix057<ZoomToArrowPositionQuickFix>(fehler).Execute(null);

			Assert.Equal(new Point3d(5, 0, 0), ((CadDocument)_document.CadDocument).ZoomedPoint);
		}

		[Fact]
		public void DeleteHeatingSurfaceAssignmentQuickFixRemovesTheAssignment()
		{
			// The radiator block 7 must lose its HeizflaechenZuordnung data entry entirely, not
			// only its value.
			QuickFix057<DeleteHeizflaechenZuordnungQuickFix>(new Talrovel.Studio.Heizlast.Errors.ZugeordneteHeizflaecheExistiertNichtMehrError(new DitaText("Fehler"), "7")).Execute(null);

			Assert.False(Objekt("7").Data.ContainsKey("HeizflaechenZuordnung"));
		}

		[Fact]
		public void CopyRiserQuickFixCopiesTheRiserIntoEveryStorey()
		{
			// Registered so the copy quick fix hands its selection and target storeys to this
			// object.
			var kopieren = Befehl<KopiereStrangSymbolCommand>();

			QuickFix057<KopiereStrangSymbolQuickFix>(new StrangsymbolOhneVerbindungError(new DitaText("Fehler"), "4")).Execute(null);

			Assert.Equal(new[] { "4" }, kopieren.SelectedEntities.Select(e => e.Handle));
			// The target storeys are both storey frames of the drawing, 5 and 6, in that order.
			Assert.Equal(new[] { "5", "6" }, kopieren.ZielEtagen.Select(e => e.Handle));
		}

		[Fact]
		public void StoreyQuickFixesHandOverToTheStoreyAndBuildingEditors()
		{
			// Storey frames are drawn only in building riser drawings.
			var rahmen = QuickFix057<CreateEtageQuickFix>(new BezugsEtageError(new DitaText("Fehler"), "4"));
			// CanExecute reports false here, yet Execute is still called below and is expected to
			// hand over to the frame command.
			Assert.False(rahmen.CanExecute(null));
			var zeichnen = Befehl<ErstelleEtagenRahmenCommand>();
			rahmen.Execute(null);
			Assert.NotNull(zeichnen.TerminationAction);

			// The property editor (a dialog) gets the storey of the message, unless the user chose the number.
			var bearbeiten = Befehl<Talrovel.Studio.EntityModel.Commands.EditEntityCommand>();
			QuickFix057<EditEtageQuickFix>(new MehrfachVergebeneEtagenNummerError(new DitaText("Fehler"), "6")).Execute(null);
			// The property editor receives the storey frame that the message names, handle 6.
			Assert.Equal("6", bearbeiten.SelectedEntity.Handle);

			var gebäude = Befehl<EditiereGebaudeDatenCommand>();
			// Both quick fixes hand over to the same registered command object, and each sets its
			// Name: "Beheben" first, then "Bearbeiten", which replaces it.
			QuickFix057<GebäudedatenQuickFix>(new GeschosshoeheNullError(new DitaText("Fehler"), "5")).Execute(null);
			Assert.Equal("Beheben", gebäude.Name);
			QuickFix057<EditBuildingQuickFix>(new BezugsEtageError(new DitaText("Fehler"), "4")).Execute(null);
			Assert.Equal("Bearbeiten", gebäude.Name);
		}
	}
}
