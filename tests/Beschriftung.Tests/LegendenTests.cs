/*
 * Tests the legend service against an in-memory CAD document. A legend is created as one block
 * reference whose block holds a text for each item. An update swaps in a new block and drops the
 * old block definition, and a delete removes the reference. Existence and deletion are keyed by
 * the entity type argument, so legends of different kinds are kept apart.
 */
using System.Linq;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Studio.CadApi.DocumentHandling;
using Teigha.Geometry;
using Xunit;

namespace Beschriftung.Tests
{
	public class LegendenTests
	{
		/// <summary>
		/// Each call gives a new empty drawing, so CadObjects.Single() in a test only sees the
		/// legend that test created.
		/// </summary>
		private static CadDocument NeuesDokument() => new CadDocument(new CadDrawing(), null, "legende.xml");

		[Fact]
		public void Legende_wird_erzeugt_aktualisiert_und_geloescht()
		{
			var dokument = NeuesDokument();
			var service = new LegendenService(dokument);
			var rahmen = new BoundingBox(new Point3d(0, 0, 0), new Point3d(20, 10, 0));

			// Both item texts end up as CadText objects inside the referenced block; only
			// "Warmwasser" is checked below.
			service.ErzeugeLegende<LegendeEntity>("Legende", new[] { new LegendeItem { Text = "Kaltwasser" }, new LegendeItem { Text = "Warmwasser" } }, rahmen, "Legende");

			Assert.True(service.LegendeExists<LegendeEntity>());
			var block = (CadBlockReference)dokument.CadObjects.Single();
			Assert.Contains(block.ReferencedBlock.GraphicObjects.OfType<CadText>(), t => t.Text == "Warmwasser");
			// The block reference carries its entity type in its Data dictionary under the key
			// "EntityType".
			Assert.Equal("Legende", block.Data["EntityType"]);

			service.AktualisiereLegende<LegendeEntity>("Legende", new[] { new LegendeItem { Text = "Zirkulation" } }, "Legende");

			var neu = (CadBlockReference)dokument.CadObjects.Single();
			// After the update only the new item text and the "Legende" text remain; Kaltwasser
			// and Warmwasser are gone. Sorting makes the check independent of drawing order.
			Assert.Equal(new[] { "Legende", "Zirkulation" }, neu.ReferencedBlock.GraphicObjects.OfType<CadText>().Select(t => t.Text).OrderBy(t => t).ToArray());
			// The update does not just edit the old block: the old block name no longer resolves
			// in dokument.Blocks, so no unused definition is left behind.
			Assert.Null(dokument.Blocks[block.BlockName]);

			service.LöscheLegendeWennExistiert<LegendeEntity>();

			Assert.False(service.LegendeExists<LegendeEntity>());
			// Deleting removes the block reference from the drawing, not only the entity data.
			Assert.Empty(dokument.CadObjects);
		}

		[Fact]
		public void Legende_einer_anderen_Art_bleibt_beim_Loeschen_stehen()
		{
			var dokument = NeuesDokument();
			var service = new LegendenService(dokument);
			service.ErzeugeLegende<AnalyseLegendeEntity>("Analyse", new[] { new LegendeItem { Text = "v > 2 m/s" } }, new BoundingBox(new Point3d(0, 0, 0), new Point3d(10, 10, 0)), "Legende");

			// Deleting the LegendeEntity kind must leave the AnalyseLegendeEntity legend
			// untouched; the two checks show that existence is tracked per type.
			service.LöscheLegendeWennExistiert<LegendeEntity>();

			Assert.True(service.LegendeExists<AnalyseLegendeEntity>());
			Assert.False(service.LegendeExists<LegendeEntity>());
		}
	}
}
