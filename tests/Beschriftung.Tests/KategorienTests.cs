/*
 * Tests BeschriftungsKategorienProvider, which derives label categories from the
 * BauteilRegistration ids of the types registered in a BauteilFactory. It also adds one section
 * category per medium of each trade. Each id holds the main category, subcategory and trade
 * separated by ';'. The test narrows the static Gewerk.Trinkwasser.Medien to cold water and
 * restores it in finally, so the change does not reach other tests.
 */
using System.Linq;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.BauteilLibrary.Attributes;
using Talrovel.Core.BauteilLibrary.Model;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Xunit;

namespace Beschriftung.Tests
{
	public class KategorienTests
	{
		[BauteilRegistration(BeschriftungsId = "Verbraucher;Dusche;Trinkwasser")]
		private class Dusche
		{
		}

		[BauteilRegistration(BeschriftungsId = "Armatur;Strangregulierventil;Heizung")]
		private class Strangregulierventil
		{
		}

		[Fact]
		public void Kategorien_der_Bauteile_und_Teilstrecken_je_Gewerk()
		{
			var factory = new BauteilFactory();
			factory.Register("Trinkwasser", componentKind.NOT_SPECIFIED, typeof(Dusche));
			factory.Register("Heizung", componentKind.NOT_SPECIFIED, typeof(Strangregulierventil));
			var medien = Gewerk.Trinkwasser.Medien;
			Gewerk.Trinkwasser.Medien = new[] { Medium.Kaltwasser };
			try
			{
				var provider = new BeschriftungsKategorienProvider(factory);
				var kategorien = provider.BeschriftungsKategorien.ToArray();

				var dusche = kategorien.Single(k => k.BeschriftungId == nameof(Dusche));
				Assert.Equal(("Verbraucher", "Dusche", "Trinkwasser"), (dusche.HauptKategorie, dusche.SubKategorie, dusche.GewerkId));
				var ventil = kategorien.Single(k => k.BeschriftungId == nameof(Strangregulierventil));
				// The registration says "Armatur", but the expected main category is "Armaturen".
				Assert.Equal(("Armaturen", "Heizung"), (ventil.HauptKategorie, ventil.GewerkId));
				// Section categories use the trade's media as subcategories, here Kaltwasser from
				// the narrowed list.
				Assert.Contains(kategorien, k => k.HauptKategorie == BeschriftungsKategorienProvider.TeilstreckenKategorie && k.GewerkId == "Trinkwasser" && k.SubKategorie == "Kaltwasser");
				Assert.True(provider.IstBeschriftungsTypIdGültigInGewerk(nameof(Dusche), "Trinkwasser"));
				// A type id is valid only in the trade it was registered for.
				Assert.False(provider.IstBeschriftungsTypIdGültigInGewerk(nameof(Dusche), "Heizung"));
			}
			finally
			{
				Gewerk.Trinkwasser.Medien = medien;
			}
		}
	}
}
