/*
 * Checks the drinking-water layer through its view models and handlers. A usage-unit editor
 * commits its changes to a shared unit list and to the selected consumers on Übernehmen. A handler
 * vetoes deleting a usage type that a consumer in the network still holds, and clears it once it
 * is deleted. Flow-path and circulation helpers pick the operating case and sum appliance losses,
 * and an adapter chain marks its ends. Small local consumer and appliance classes, plus a section
 * factory, give each test exact numbers to check.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Rhino.Mocks;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungseinheiten;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Events;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.FließwegTabelle;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.Adapters;
using Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.Nutzungseinheiten;
using Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.TrinkwasserErgebnisse.Extensions;
using Talrovel.Studio.Trinkwasser.ViewModels.Services;
using Xunit;

namespace Talrovel.Studio.Trinkwasser.Tests
{
	public class TrinkwasserTests
	{
		/// <summary>
		/// Consumer carrying only an id and its usage type and usage unit ids, which is all the
		/// editor and the deleting handler read and change.
		/// </summary>
		private class Verbraucher : RohrnetzBauteil, IVerbraucher
		{
			public Verbraucher(string objectId, string nutzungsartId = null, string nutzungseinheitId = null)
			{
				ObjectId = objectId;
				Merkmale.NutzungsartId = nutzungsartId;
				Merkmale.NutzungseinheitId = nutzungseinheitId;
			}

			/// <summary>
			/// Hides the base Merkmale with a consumer-specific set; its initializer runs before
			/// the constructor body, so the constructor can write the ids into it without a null
			/// check.
			/// </summary>
			public new VerbraucherMerkmale Merkmale { get; } = new VerbraucherMerkmale();
		}

		/// <summary>An appliance whose pressure loss grows with the flow (1 hPa per l/s).</summary>
		private class Apparat : Einbauteil, IApparateDruckverlust, INennweitenUnabhängigerDruckverlust
		{
			/// <summary>
			/// The loss in hPa equals the flow in l/s, so 2 l/s gives 2 hPa and 0.5 l/s gives 0.5
			/// hPa.
			/// </summary>
			public DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom) => DruckVerlust.FromHPa(auslegungsVolumenstrom.InLtrProSek);
		}

		/// <summary>
		/// Builds a section whose design case names the given operating case, stores its flow in
		/// the per-case data under that same case, and keeps the given built-in parts in order.
		/// </summary>
		private static Teilstrecke Teilstrecke(BetriebsFall auslegungsFall, double literProSekunde, params Einbauteil[] einbauteile)
		{
			var teilstrecke = new Teilstrecke { AuslegungsFall = new AuslegungsFall { BetriebsFall = auslegungsFall }, Einbauteile = einbauteile.ToList() };
			teilstrecke.TeilstreckenDatenJeBetriebsFall[auslegungsFall] = new TrinkwasserTeilstreckenDaten { Volumenstrom = Volumenstrom.FromLtrProSek(literProSekunde) };
			return teilstrecke;
		}

		[Fact]
		public void UsageUnitEditorGivesTheChosenUnitToTheSelectedConsumersAndKeepsNewUnits()
		{
			var wohnung = new Nutzungseinheit { NutzungseinheitId = "W1", Name = "Wohnung 1" };
			var nutzungseinheiten = new ObservableCollection<Nutzungseinheit> { wohnung };
			var verbraucher = new[] { new Verbraucher("A", nutzungseinheitId: "W1"), new Verbraucher("B", nutzungseinheitId: "W1") };
			var viewModel = new NutzungseinheitenEditorViewModel(nutzungseinheiten, verbraucher);

			// The unit both selected consumers share is preselected.
			Assert.Same(wohnung, viewModel.AusgewählteNutzungseinheit);

			// Both consumers end up with Büro, so creating a unit also makes it the editor's
			// selection.
			var büro = viewModel.NeueNutzungseinheit("Büro");
			viewModel.Übernehmen();

			// The new unit is appended after the existing one, and both consumers move from W1 to
			// it.
			Assert.Equal(new[] { "Wohnung 1", "Büro" }, nutzungseinheiten.Select(n => n.Name));
			Assert.All(verbraucher, v => Assert.Equal(büro.NutzungseinheitId, v.Merkmale.NutzungseinheitId));
		}

		[Fact]
		public void UsageUnitEditorRemovesTheSelectedUnitAndClearsTheConsumers()
		{
			var nutzungseinheiten = new ObservableCollection<Nutzungseinheit> { new Nutzungseinheit { NutzungseinheitId = "W1", Name = "Wohnung 1" } };
			var verbraucher = new Verbraucher("A", nutzungseinheitId: "W1");
			var viewModel = new NutzungseinheitenEditorViewModel(nutzungseinheiten, new[] { verbraucher });

			// W1 is preselected because the single consumer holds it; removing it and committing
			// empties the list and leaves the consumer without a unit.
			viewModel.EntferneAusgewählteNutzungseinheit();
			viewModel.Übernehmen();

			Assert.Empty(nutzungseinheiten);
			Assert.Null(verbraucher.Merkmale.NutzungseinheitId);
		}

		[Fact]
		public void UsageTypeInUseCannotBeDeletedAndADeletedTypeIsClearedOnItsConsumers()
		{
			var netzwerk = new PipeNetworkBase();
			var küche = new Verbraucher("A", nutzungsartId: "Küche");
			// The consumer joins the network with no nodes; the handler only has to find it by its
			// usage type.
			netzwerk.AddObject(küche, new NetworkNode[0]);
			// The handler reads the network through this stub, so the network built above is the
			// one it searches.
			var berechnungsController = MockRepository.GenerateStub<IBerechnungsControllerExtensions>();
			berechnungsController.Stub(c => c.GetNetzwerk()).Return(netzwerk);
			var eventAggregator = new GewerkAndDocumentEventAggregator(new object(), TrinkwasserGewerk.Gewerk);
			// Constructing the handler subscribes it to the aggregator's events; the instance
			// itself is not kept.
			new NutzungsartDeletingHandler(eventAggregator, berechnungsController);

			// Publish hands back the event after handling, so Canceled shows the veto: consumer A
			// uses Küche, while no consumer uses Bad.
			var verwendet = eventAggregator.Publish(new NutzungsartDeletingEvent { NutzungsartId = "Küche" });
			var unbenutzt = eventAggregator.Publish(new NutzungsartDeletingEvent { NutzungsartId = "Bad" });
			// Once the deletion goes through, the consumer's reference to the type is set to null.
			eventAggregator.Publish(new NutzungsartDeletedEvent { NutzungsartId = "Küche" });

			Assert.True(verwendet.Canceled);
			Assert.False(unbenutzt.Canceled);
			Assert.Null(küche.Merkmale.NutzungsartId);
		}

		[Fact]
		public void ApplianceLossesOfAFlowPathUseEachSectionsFlowInItsDesignCase()
		{
			// Section 1 carries 2 l/s through one appliance, giving 2 hPa. Section 2 carries 0.5
			// l/s through an appliance and a plain built-in part, giving 0.5 hPa, because the
			// plain part adds nothing. The total is 2.5 hPa.
			var fließweg = new EntnahmeFließwegViewModel
			{
				Teilstrecken = new[] { Teilstrecke(BetriebsFall.Auslegung, 2, new Apparat()), Teilstrecke(BetriebsFall.Auslegung, 0.5, new Apparat(), new Einbauteil()) }
			};

			Assert.Equal(BetriebsFall.Auslegung, fließweg.GetBetriebsFall());
			Assert.Equal(DruckVerlust.FromHPa(2.5), fließweg.GetApparateDruckverlustOhneHausanschlussZählerOderLeitung());
			// Per-appliance values come back in section order, one entry per appliance and none
			// for the plain part.
			Assert.Equal(new[] { 2.0, 0.5 }, fließweg.GetApparateUndDruckverlustOhneHausanschlussZählerOderLeitung().Select(a => a.Value.InHPa));
		}

		[Fact]
		public void CirculationCircuitsUseTheOperatingCaseOfTheirSystem()
		{
			// The section's design case is Auslegung, yet the circuit reports its system's case,
			// so the system setting wins over the sections.
			var kreis = new ZirkulationsKreisViewModel
			{
				ZirkulationsAnlageBetriebsFall = BetriebsFall.ZirkulationsAuslegung,
				Teilstrecken = new[] { Teilstrecke(BetriebsFall.Auslegung, 1) }
			};

			Assert.Equal(BetriebsFall.ZirkulationsAuslegung, kreis.GetBetriebsFall());
		}

		[Fact]
		public void AdapterChainMarksOnlyItsEnds()
		{
			// SetConnections recomputes the marks from position: only index 0 keeps First and only
			// the last item gets Last, so the stale Last on the first adapter is cleared.
			var viewModel = new AdaptersCombinationViewModel(null);
			viewModel.Adapters.Add(new AdapterTeilViewModel { First = true, Last = true });
			viewModel.Adapters.Add(new AdapterTeilViewModel());
			viewModel.Adapters.Add(new AdapterTeilViewModel());

			viewModel.SetConnections();

			Assert.Equal(new[] { true, false, false }, viewModel.Adapters.Select(a => a.First));
			Assert.Equal(new[] { false, false, true }, viewModel.Adapters.Select(a => a.Last));
		}
	}
}
