/*
 * Tests label texts for the drinking water, heating and waste water trades, using the services
 * that BeschriftungsAdapterBootStrapperService registers for one trade. Provider builds a Unity
 * container with stubs for every dependency, the waste water options and the shared message
 * collection. It then registers the trade's services and resolves the data provider.
 * GetBeschriftungsText formats the values named by label entries into a format string, and
 * GetBeschriftungsVorschauText does the same for a model type without an object. Warnings about
 * failed or unknown values go to _meldungen, which the tests count.
 */
using System.Linq;
using Microsoft.Practices.Unity;
using Rhino.Mocks;
using Talrovel.Beschriftung.Neu.Model.Types;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Common.Domaintypes.Contracts;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Abwasser.Ergebnisse;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.RohrConfiguration.Model;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Apparate;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.Products;
using Talrovel.Core.Produktdaten;
using Talrovel.Studio.Beschriftung.Adapter;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using Xunit;

namespace Beschriftung.Tests
{
	/// <summary>Label texts of the trades through the models the adapter (027) registers and the provider (006).</summary>
	public class BeschriftungsTexteTests
	{
		/// <summary>
		/// xUnit creates a new instance of the class for each test, so each test has its own
		/// collection. Every provider resolved within one test shares it, so the counts include all
		/// of them.
		/// </summary>
		private readonly DocumentMessageCollection _meldungen = new DocumentMessageCollection();

		private IBeschriftungsDatenProvider Provider(Gewerk gewerk)
		{
			var container = new UnityContainer();
			container.RegisterInstance(MockRepository.GenerateStub<IProductData>());
			container.RegisterInstance(MockRepository.GenerateStub<IBerechnungsController>());
			var dimensionierung = MockRepository.GenerateStub<AbwasserDimensioningOptions>();
			var berechnung = MockRepository.GenerateStub<AbwasserBerechnungsOptions>();
			// Chains the stubs so that BerechnungOptions.DimensioningOptions returns a stub
			// instead of a default value.
			berechnung.Stub(b => b.DimensioningOptions).Return(dimensionierung);
			var optionen = MockRepository.GenerateStub<IAbwasserAuslegungsOptionenController>();
			optionen.Stub(o => o.BerechnungOptions).Return(berechnung);
			container.RegisterInstance(optionen);
			container.RegisterInstance(MockRepository.GenerateStub<IPropertyEditorViewModelFactory>());
			container.RegisterInstance(MockRepository.GenerateStub<IFormatableTypesRepository>());
			container.RegisterInstance(MockRepository.GenerateStub<IBeschriftungsKategorienProvider>());
			container.RegisterInstance<IMessageCollection>(_meldungen);
			// This dependency is a real object, not a stub.
			container.RegisterInstance<IBauteilEditorViewModelDependencies>(new BauteilEigenschaftenDependencies());
			// The trade passed in decides which services are registered, so the same container
			// setup yields that trade's provider.
			BeschriftungsAdapterBootStrapperService.RegisterGewerkServices(container, gewerk);
			return container.Resolve<IBeschriftungsDatenProvider>();
		}

		private static BeschriftungsAngabe[] Angaben(params string[] namen)
			=> namen.Select(n => new BeschriftungsAngabe { BeschriftungId = n, PropertyName = n }).ToArray();

		[Fact]
		public void Teilstrecken_der_Gewerke_werden_mit_ihren_Modellen_beschriftet()
		{
			var trinkwasser = new TrinkwasserTeilstrecke();
			trinkwasser.Merkmale.TeilstreckenNummer = 7;
			// Section number 7 fills {0}, and Zirkulierend on a new section comes out as "nein".
			Assert.Equal("7 nein", Provider(Gewerk.Trinkwasser).GetBeschriftungsText(trinkwasser, Angaben("Teilstreckennummer", "Zirkulierend"), "{0} {1}", true));

			var heizung = new HeizungsTeilstrecke { Dämmung = new Dämmung { DämmstoffBerechnungsArt = DämmstoffBerechnungsArt.AutomatischNachHeizungsnorm } };
			heizung.Merkmale.TeilstreckenNummer = 3;
			// Gedämmt comes out empty for insulation calculated automatically by the heating norm,
			// so the text ends after the slash as "3/".
			Assert.Equal("3/", Provider(Gewerk.Heizung).GetBeschriftungsText(heizung, Angaben("Teilstreckennummer", "Gedämmt"), "{0}/{1}", true));

			var abwasser = new AbwasserTeilstrecke();
			abwasser.AuslegungsFall.TeilstreckenDaten = new AbwasserTeilstreckenDaten { AnzahlWCs = 4, IstBelüftet = true };
			// Four WCs fill {0}, and IstBelüftet true appears through BelüftungsTyp as "Belüftet".
			Assert.Equal("4 WC, Belüftet", Provider(Gewerk.Abwasser).GetBeschriftungsText(abwasser, Angaben("AnzahlWCs", "BelüftungsTyp"), "{0} WC, {1}", true));
		}

		[Fact]
		public void Bauteile_der_Gewerke_werden_mit_ihren_Modellen_beschriftet()
		{
			var zähler = new Wasserzähler { NennDurchfluss = Volumenstrom.FromM3ProH(2.5) };
			// The expected text is the value's own ToString, so the label uses the quantity's own
			// formatting.
			Assert.Equal(zähler.NennDurchfluss.ToString(), Provider(Gewerk.Trinkwasser).GetBeschriftungsText(zähler, Angaben("NennDurchfluss"), "{0}", true));

			var armatur = MockRepository.GenerateStub<IArmatur>();
			armatur.Stub(a => a.KvsWert).Return(KvWert.FromM3ProH(1.6));
			// The Kvs value comes from the stubbed fitting assigned as the pressure-loss
			// calculation, not from the valve itself.
			var ventil = new KappenVentil { DruckverlustBerechnung = armatur };
			Assert.Equal(KvWert.FromM3ProH(1.6).ToString(), Provider(Gewerk.Heizung).GetBeschriftungsText(ventil, Angaben("KvsWert"), "{0}", true));

			// Waste water has no component models: the component's own values are read.
			var bauteil = new RohrnetzBauteil { ObjectId = "A7" };
			Assert.Equal("A7", Provider(Gewerk.Abwasser).GetBeschriftungsText(bauteil, Angaben("ObjectId"), "{0}", true));
		}

		[Fact]
		public void Ergebnisse_ohne_Berechnung_unbekannte_und_fehlerhafte_Werte()
		{
			var provider = Provider(Gewerk.Heizung);
			var teilstrecke = new HeizungsTeilstrecke();
			teilstrecke.Merkmale.TeilstreckenNummer = 3;

			// With the last argument false, even a known value such as the section number gives
			// the undefined marker.
			Assert.Equal(BeschriftungsDatenProvider.BeschriftungsWertUndefiniert, provider.GetBeschriftungsText(teilstrecke, Angaben("Teilstreckennummer"), "{0}", false));
			// An unknown property name gives the not-available marker.
			Assert.Equal(BeschriftungsDatenProvider.BeschriftungNichtVerfügbar, provider.GetBeschriftungsText(teilstrecke, Angaben("Gibtsnicht"), "{0}", true));
			// No result data: the value fails, the label shows "n.v." and a warning is logged.
			Assert.Equal(BeschriftungsDatenProvider.BeschriftungNichtVerfügbar, provider.GetBeschriftungsText(teilstrecke, Angaben("Massenstrom"), "{0}", true));
			// Two messages are logged in all, one for the unknown property and one for the failed
			// result value.
			Assert.Equal(2, _meldungen.Messages.Count());
		}

		[Fact]
		public void Unbekannte_Werte_der_Vorschau_werden_einmal_gemeldet()
		{
			var provider = Provider(Gewerk.Heizung);

			// A preview has no component or section: the warning is the one per property and model type.
			Assert.Equal(BeschriftungsDatenProvider.BeschriftungNichtVerfügbar, provider.GetBeschriftungsVorschauText(typeof(HeizungsTeilstrecke), Angaben("Gibtsnicht"), "{0}"));
			// The second identical call logs nothing more, leaving one message after both calls.
			Assert.Equal(BeschriftungsDatenProvider.BeschriftungNichtVerfügbar, provider.GetBeschriftungsVorschauText(typeof(HeizungsTeilstrecke), Angaben("Gibtsnicht"), "{0}"));
			Assert.Single(_meldungen.Messages);
		}

		[Fact]
		public void Ein_ungezeichnetes_Rohr_der_Teilstrecke_hindert_ihre_Beschriftung_nicht()
		{
			var teilstrecke = new HeizungsTeilstrecke();
			teilstrecke.Einbauteile.Add(new Einbauteil { HauptBauteil = new PipeSegment() });
			teilstrecke.Einbauteile.Add(new Einbauteil { HauptBauteil = new PipeSegment { ObjectId = "A1" } });
			var controller = MockRepository.GenerateStub<IBerechnungsControllerExtensions>();
			// The controller stub returns a model that holds this section, whose first pipe has no
			// ObjectId.
			controller.Stub(c => c.TryGetZuletztBerechnetesTeilstreckenModell(true)).Return(new TeilstreckenModell { AlleTeilstrecken = { teilstrecke } });
			var repository = new BeschriftbareObjekteRepository(MockRepository.GenerateStub<IGewerkAndDocumentEventAggregator>(), controller,
				MockRepository.GenerateStub<IBeschriftungsSteuerungsParameterProvider>());

			// Finding A1 shows that the lookup passes over the pipe without an ObjectId instead of
			// failing on it.
			Assert.Same(teilstrecke, repository.TryGetBeschriftbaresObjekt("A1"));
		}

		[Fact]
		public void Verfuegbare_Variablen_und_Modelle_je_Gewerk()
		{
			var abwasser = Provider(Gewerk.Abwasser);
			// "Anzahl WCs" is offered for waste water sections but not for heating sections.
			Assert.Contains(abwasser.GetAvailableBeschriftungsMerkmale(typeof(AbwasserTeilstrecke), "Abwasser").Select(v => v.Description), d => d == "Anzahl WCs");
			Assert.DoesNotContain(Provider(Gewerk.Heizung).GetAvailableBeschriftungsMerkmale(typeof(HeizungsTeilstrecke), "Heizung").Select(v => v.Description), d => d == "Anzahl WCs");

			// A plain storage heater is labelled by its own model, not by the one with circulation.
			var trinkwasser = Provider(Gewerk.Trinkwasser);
			Assert.Equal("SpeicherTrinkwasserErwärmerBeschriftung", trinkwasser.GetBeschriftungsModelType(typeof(SpeicherTrinkwasserErwärmer)).Name);
			// Each heater type maps to a model type named after it with "Beschriftung" appended.
			Assert.Equal("SpeicherTrinkwasserErwärmerMitZirkulationBeschriftung", trinkwasser.GetBeschriftungsModelType(typeof(SpeicherTrinkwasserErwärmerMitZirkulation)).Name);
		}
	}
}
