/*
 * Tests HeizlastDatenÜbernahmeRegel.ImportXDaten, which copies heat-load data from heating-surface
 * entities onto hydraulic heating surfaces. CreateRegel writes a manufacturer mapping file into a
 * temporary ProgramData folder and stubs the folder service and a VDI repository that knows one
 * valve insert. CreateHeizkörper builds an assigned radiator entity with full data. The tests
 * cover unit conversion and derived values, fallbacks for infinite, zero or unknown input,
 * clearing when an entity is unassigned, and the pressure gradient of surface heating.
 */
using System;
using System.IO;
using Rhino.Mocks;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Heating.Heizflaechen;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher.Heizflächen;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Produktdaten.Repositories;
using Talrovel.Core.Products;
using Talrovel.Studio.Heizung.Services;
using Xunit;

namespace Talrovel.Studio.Heizung.Tests
{
	/// <summary>The heat-load data of a heating-surface entity taken over onto the captured heating surface.</summary>
	public class HeizlastDatenÜbernahmeTests
	{
		private static readonly DatanormLink VentilEinsatz = new DatanormLink("HERSTELLER_V", "4711");

		private static HeizlastDatenÜbernahmeRegel CreateRegel()
		{
			// The folder name is fixed, so every run rewrites the same file.
			var programData = Path.Combine(Path.GetTempPath(), "HeizungTests_ProgramData");
			Directory.CreateDirectory(programData);
			// Maps the catalogue name "Heizkörper GmbH" to the manufacturer id HK01.
			File.WriteAllText(Path.Combine(programData, "VdiRadiatorManufacturers.xml"),
				"<ArrayOfVdiManufacturer><VdiManufacturer><ManufacturerId>HK01</ManufacturerId><VdiNames><string>Heizkörper GmbH</string></VdiNames></VdiManufacturer></ArrayOfVdiManufacturer>");
			var folders = MockRepository.GenerateStub<IApplicationFolders>();
			folders.Stub(f => f.ProgramData).Return(programData);

			var vdiRepository = MockRepository.GenerateStub<IVdiRepository>();
			// Only this exact set of arguments returns the link; any other TGA number gets the
			// stub's default, null.
			vdiRepository.Stub(v => v.TryGetDatanormLink(2, "Ventil AG", "2021-01", "TGA-1")).Return(VentilEinsatz);
			var productData = MockRepository.GenerateStub<IProductData>();
			productData.Stub(p => p.VdiRepository).Return(vdiRepository);

			return new HeizlastDatenÜbernahmeRegel(null, null, new MaterialRepository(), productData, folders);
		}

		private static HeizkoerperEntity CreateHeizkörper() => new HeizkoerperEntity(new CadBlockReference())
		{
			Zugeordnet = true,
			Vorlauftemperatur = 70,
			Spreizung = 20,
			Leistung = 1200,
			Beschreibung = "Bad",
			HeizflaechenNummer = new HeizflaechenNummer { Etage = "EG", Einheit = "1", RaumNummer = "03", HeizflaechenIndex = 2 },
			Wasserinhalt = 5,
			Zeta = 3.5,
			Druckverlust = 1000,
			Massenstrom = 100,
			BDHHersteller = "Heizkörper GmbH",
			BDHArtikelnummer = "HK-22-600",
			BDHProdukt = "Kompakt 22",
			Laenge = 1000,
			Tiefe = 100,
			Hoehe = 600,
			VentilHersteller = "Ventil AG",
			VentilRevisionsDatum = "2021-01",
			VentilTgaNummer = "TGA-1",
		};

		[Fact]
		public void RadiatorValuesValveInsertAndArticleAreTakenOver()
		{
			var heizkörper = new VentilHeizkörper();
			// A product sequence is preset so the test can show that the found valve insert
			// replaces it.
			heizkörper.Merkmale.FestgelegteProduktfolgeIdVentilEinsatz = "PF1";

			CreateRegel().ImportXDaten(CreateHeizkörper(), heizkörper);

			var merkmale = heizkörper.Merkmale;
			Assert.Equal(70, merkmale.FestgelegteVorlaufTemperatur.Value.InGradC);
			// The return temperature is the flow temperature minus the spread: 70 − 20 = 50 °C.
			Assert.Equal(50, merkmale.FestgelegteRücklaufTemperatur.Value.InGradC);
			Assert.Equal(1200, merkmale.Leistung.Value.InWatt);
			// The number joins Etage, Einheit, RaumNummer and HeizflaechenIndex with dots.
			Assert.Equal("EG.1.03.2", merkmale.HeizflächenNummer);
			Assert.Equal(2, merkmale.HeizflächenIndex);
			// The height of 600 is read as millimetres, giving 0.6 m, compared to six decimals.
			Assert.Equal(0.6, merkmale.HeizkörperHöhe.Value.InMeter, 6);
			Assert.Equal(new Talrovel.Common.Domaintypes.Hydraulik.ZetaWert(3.5), merkmale.ZetaWert);
			// 100 kg/h water at 60 °C is 0.1017 m³/h; at 10 hPa that is a Kv value of 1.017.
			Assert.Equal(1.017, merkmale.KvWert.Value.InM3ProH, 3);
			// The manufacturer's catalogue name is mapped to its id; without a catalogue article the product name is the short text.
			Assert.Equal("HK01", heizkörper.AusgelegterArtikel.HerstellerId);
			Assert.Equal("HK-22-600", heizkörper.AusgelegterArtikel.ArtikelId);
			Assert.Equal("Kompakt 22", merkmale.KurzText1);
			// The valve insert found in the VDI catalogue replaces the product sequence.
			Assert.Same(VentilEinsatz, merkmale.FestgelegterDatanormLinkVentilEinsatz);
			Assert.Null(merkmale.FestgelegteProduktfolgeIdVentilEinsatz);
			Assert.True(merkmale.IsVentilEinsatzZuordnungOk);
		}

		[Fact]
		public void InfiniteZetaNoPressureLossAndUnknownValveLeaveTheirDefaults()
		{
			var entity = CreateHeizkörper();
			// An infinite zeta gives ZetaWert.Zero, a pressure loss of 0 gives no Kv value, and an
			// unknown TGA number keeps "PF1" and marks the valve assignment as not ok.
			entity.Zeta = double.PositiveInfinity;
			entity.Druckverlust = 0;
			entity.VentilTgaNummer = "unbekannt";
			var heizkörper = new VentilHeizkörper();
			heizkörper.Merkmale.FestgelegteProduktfolgeIdVentilEinsatz = "PF1";

			CreateRegel().ImportXDaten(entity, heizkörper);

			Assert.Equal(Talrovel.Common.Domaintypes.Hydraulik.ZetaWert.Zero, heizkörper.Merkmale.ZetaWert);
			Assert.Null(heizkörper.Merkmale.KvWert);
			Assert.Equal("PF1", heizkörper.Merkmale.FestgelegteProduktfolgeIdVentilEinsatz);
			Assert.False(heizkörper.Merkmale.IsVentilEinsatzZuordnungOk);
		}

		[Fact]
		public void AnUnassignedEntityDropsTheLinkToTheHeatLoad()
		{
			var heizkörper = new VentilHeizkörper();
			var regel = CreateRegel();
			// The first import fills the values. The second, with Zugeordnet false, clears them
			// even though Leistung is set to 999.
			regel.ImportXDaten(CreateHeizkörper(), heizkörper);
			var entity = CreateHeizkörper();
			entity.Zugeordnet = false;
			entity.Leistung = 999;

			regel.ImportXDaten(entity, heizkörper);

			Assert.Null(heizkörper.Merkmale.Leistung);
			Assert.Null(heizkörper.Merkmale.FestgelegteVorlaufTemperatur);
			Assert.Null(heizkörper.Merkmale.HeizflächenNummer);
		}

		[Fact]
		public void SurfaceHeatingGetsItsPressureGradientPerMetreUnlessItHasNoLength()
		{
			var fußbodenheizung = new Heizfläche { Merkmale = new FußbodenHeizungsMerkmale() };
			// A pressure loss of 150 over a circuit length of 75 gives 150 / 75 = 2 hPa/m; the
			// inner diameter of 13 mm becomes 0.013 m.
			var entity = new FlaechenheizungEntity(new CadBlockReference())
			{
				Zugeordnet = true, Vorlauftemperatur = 35, Spreizung = 5, HeizkreisLaenge = 75, Innendurchmesser = 13, Druckverlust = 150,
			};
			var regel = CreateRegel();

			regel.ImportXDaten(entity, fußbodenheizung);
			var merkmale = (FußbodenHeizungsMerkmale)fußbodenheizung.Merkmale;
			Assert.Equal(2, merkmale.RWert.Value.InHPaProM, 6);
			Assert.Equal(0.013, merkmale.InnenDurchmesser.Value.InMeter, 6);

			// With a circuit length of 0, RWert is cleared to null instead of being given a value.
			entity.HeizkreisLaenge = 0;
			regel.ImportXDaten(entity, fußbodenheizung);
			Assert.Null(merkmale.RWert);
		}
	}
}
