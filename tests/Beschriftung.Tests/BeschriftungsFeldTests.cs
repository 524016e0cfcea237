/*
 * Tests label fields drawn on a pipe in a CAD drawing. BeschriftungsSymbol builds a block of text
 * lines and one line, and AddToDrawing puts it on a layer derived from the pipe's layer. The field
 * is found again through the drawing's entity repository, also after saving and loading, and
 * SmartErase removes it. The static constructor registers a factory that turns any CAD object with
 * "Rohr" in its data into a TestRohr. ZeichnungMitRohr builds a drawing with one such line and
 * returns it together with its entity.
 */
using System.IO;
using System.Linq;
using Talrovel.Beschriftung.Alt.Contracts;
using Talrovel.Beschriftung.Alt.Contracts.Entities;
using Talrovel.Common.Exceptions;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;
using Teigha.Geometry;
using Xunit;

namespace Beschriftung.Tests
{
	public class BeschriftungsFeldTests
	{
		/// <summary>A labellable pipe of the drawing (entity data "Rohr").</summary>
		private class TestRohr : CadEntity, IBeschriftbareEntity
		{
			/// <summary>
			/// The labelling provider starts with Beschriften.Ja and points back to this pipe,
			/// which lets erasing the label switch it to Nein.
			/// </summary>
			public TestRohr(CadGraphicObject cadObject) : base(cadObject)
			{
				Beschriftung = new Talrovel.Core.EntityModel.Beschriftung.BeschriftungsProvider { BeschrifteteEntity = this, Beschriften = Beschriften.Ja };
			}

			public Talrovel.Core.EntityModel.Beschriftung.BeschriftungsProvider Beschriftung { get; }
		}

		static BeschriftungsFeldTests()
		{
			// Inserting at index 0 makes this factory the first one asked. It returns null for
			// objects without "Rohr", so the remaining factories still handle them. The
			// registration is static and stays in place for the whole run.
			EntityRepository.EntityFactories.Insert(0, o => o.Data.ContainsKey("Rohr") ? new TestRohr(o) : null);
		}

		private static (CadDrawing zeichnung, TestRohr rohr) ZeichnungMitRohr()
		{
			var zeichnung = new CadDrawing();
			var linie = new CadLine { StartPoint = new Point3d(0, 0, 0), EndPoint = new Point3d(4, 0, 0), LayerID = "TW_Rohr" };
			linie.Data["Rohr"] = "1";
			zeichnung.CadObjects.Add(linie);
			// The repository builds the entity through the factory registered above, so this cast
			// holds because the line carries "Rohr".
			return (zeichnung, (TestRohr)zeichnung.GetEntityRepository().GetEntity(linie));
		}

		[Fact]
		public void Beschriftungsfeld_wird_mit_Fahne_gezeichnet_gelesen_und_geloescht()
		{
			var (zeichnung, rohr) = ZeichnungMitRohr();
			var setting = new BeschriftungsSetting { TextStyle = BeschriftungsTextStyles.Normal, TextOrientation = TextOrientation.BezugElement };

			// The text is split at ';' into lines, so "DN 20;l = 4,0 m" gives two text objects in
			// the block.
			new BeschriftungsSymbol(new Point3d(2, 1, 0), new Point3d(2, 0, 0), rohr, setting, "DN 20;l = 4,0 m").AddToDrawing(zeichnung);

			var feld = zeichnung.GetEntityRepository().GetEntities<BeschriftungsEntity>().Single();
			var block = (CadBlockReference)feld.GetCadObject();
			// The field's layer is the pipe's layer with "_Beschriftung" appended.
			Assert.Equal("TW_Rohr_Beschriftung", block.LayerID);
			Assert.Equal(new[] { "DN 20", "l = 4,0 m" }, block.ReferencedBlock.GraphicObjects.OfType<CadText>().Select(t => t.Text).ToArray());
			// The Normal text style gives every line a height of 0.175.
			Assert.All(block.ReferencedBlock.GraphicObjects.OfType<CadText>(), t => Assert.Equal(0.175, t.Height));
			Assert.Single(block.ReferencedBlock.GraphicObjects.OfType<CadLine>());
			Assert.Equal(rohr.Handle, feld.BeschrifteteEntityHandle);

			// saved and opened again, the label is found with its text and target
			var datei = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
			zeichnung.Save(datei);
			// The field loaded from the file has its full text joined again with ';' and the
			// handle of the labelled pipe.
			var geladen = CadDrawing.Load(datei).GetEntityRepository().GetEntities<BeschriftungsEntity>().Single();
			File.Delete(datei);
			Assert.Equal("DN 20;l = 4,0 m", geladen.BeschriftungsText);
			Assert.Equal(rohr.Handle, geladen.BeschrifteteEntityHandle);

			// Both arguments are null. Erasing the field also sets the pipe's labelling to Nein.
			feld.SmartErase(null, null);

			Assert.Empty(zeichnung.GetEntityRepository().GetEntities<BeschriftungsEntity>());
			Assert.Equal(Beschriften.Nein, rohr.Beschriftung.Beschriften);
		}

		[Fact]
		public void Ohne_Einstellungen_kann_nicht_beschriftet_werden()
		{
			var (_, rohr) = ZeichnungMitRohr();

			// A null setting throws already in the constructor, before anything reaches a drawing.
			Assert.Throws<InvalidUserOperationException>(() => new BeschriftungsSymbol(new Point3d(2, 1, 0), new Point3d(2, 0, 0), rohr, null, "DN 20"));
		}

		[Fact]
		public void Am_flach_nach_links_steigenden_Rohr_steht_der_Text_waagerecht()
		{
			var zeichnung = new CadDrawing();
			// The pipe runs from (4,0) to (0,0.4), a rise of 0.4 over 4, which is about 5.7
			// degrees to the left. The text is still expected at rotation 0.
			var linie = new CadLine { StartPoint = new Point3d(4, 0, 0), EndPoint = new Point3d(0, 0.4, 0), LayerID = "TW_Rohr" };
			linie.Data["Rohr"] = "1";
			zeichnung.CadObjects.Add(linie);
			var rohr = (TestRohr)zeichnung.GetEntityRepository().GetEntity(linie);
			var setting = new BeschriftungsSetting { TextStyle = BeschriftungsTextStyles.Normal, TextOrientation = TextOrientation.BezugElement };

			new BeschriftungsSymbol(new Point3d(2, 1, 0), new Point3d(2, 0.2, 0), rohr, setting, "DN 20").AddToDrawing(zeichnung);

			var block = (CadBlockReference)zeichnung.GetEntityRepository().GetEntities<BeschriftungsEntity>().Single().GetCadObject();
			Assert.Equal(0, block.ReferencedBlock.GraphicObjects.OfType<CadText>().Single().Rotation);
		}

		[Fact]
		public void Schriftart_und_Drehung()
		{
			// ExtraLarge has a height of 0.5, and an unknown style name such as Arial throws
			// instead of falling back.
			Assert.Equal(0.5, BeschriftungsTextStyles.GetTextStyle(BeschriftungsTextStyles.ExtraLarge).Height);
			Assert.Throws<InvalidUserOperationException>(() => BeschriftungsTextStyles.GetTextStyle("Arial"));
			// The angles 30 and 40 give a quarter turn to the right, while 90 and 90 give
			// horizontal text.
			Assert.Equal(TextOrientation.RotatedRechtsUm90Grad, BeschriftungsEntity.GetResultingRotation(30, 40));
			Assert.Equal(TextOrientation.Horizontal, BeschriftungsEntity.GetResultingRotation(90, 90));
		}
	}
}
