/*
 * Tests CopyPropertiesTo of a label setting. The copy must get its own label entries bound to the
 * new label id, and equality of entries ignores which label they belong to. The tests create
 * instances of the empty nested subclass Einstellung.
 */
using System.Linq;
using Talrovel.Beschriftung.Neu.Model.Types;
using Talrovel.Core.EntityModel.Beschriftung;
using Xunit;

namespace Beschriftung.Tests
{
	public class BeschriftungsEinstellungTests
	{
		private class Einstellung : BeschriftungsEinstellung
		{
		}

		[Fact]
		public void Kopie_einer_Einstellung_hat_eigene_Angaben_mit_der_neuen_Id()
		{
			var quelle = new Einstellung { BeschriftungId = "Trinkwasser;Stockwerksleitung", TextStyle = "Schrifthöhe 1,75", Positionierung = BeschriftungsPosition.Links };
			quelle.BeschriftungsAngaben.Add(new BeschriftungsAngabe { Id = 7, BeschriftungId = quelle.BeschriftungId, PropertyName = "Nennweite", MitEinheitBeschriften = true });
			var ziel = new Einstellung();

			quelle.CopyPropertiesTo(ziel, "Trinkwasser;Steigleitung");

			var angabe = ziel.BeschriftungsAngaben.Single();
			Assert.Equal("Trinkwasser;Steigleitung", angabe.BeschriftungId);
			// The copied entry's Id goes from 7 back to 0.
			Assert.Equal(0, angabe.Id);
			Assert.NotSame(quelle.BeschriftungsAngaben.Single(), angabe);
			// equal by property and unit flag, whatever label it belongs to
			Assert.Equal(quelle.BeschriftungsAngaben.Single(), angabe);
			// An entry with the same property but without the unit flag is not equal, so the flag
			// is part of equality.
			Assert.NotEqual(new BeschriftungsAngabe { PropertyName = "Nennweite" }, angabe);
			Assert.Equal(BeschriftungsPosition.Links, ziel.Positionierung);
		}
	}
}
