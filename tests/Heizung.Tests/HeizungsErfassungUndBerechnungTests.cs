/*
 * Tests heating capture and calculation. EinkammerVerteilerErfassungsRegel must spread the one
 * known medium of a single-chamber manifold to its other connections and reject two different
 * known media. HeizungsBerechnungsController must calculate a captured network, publish result
 * events, and fall back to uncalculated when the pipe network changes. A new capture must also
 * keep the section attributes the user set. CreateNetzwerk builds manifold "10" with one node per
 * given medium and pipe "11" from the first node to an open end.
 */
using System.Collections.Generic;
using System.Linq;
using Rhino.Mocks;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile.Verteiler;
using Talrovel.Core.Hydraulic.Heizung.Kernel;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;
using Talrovel.Studio.Heizung.Services;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Xunit;

namespace Talrovel.Studio.Heizung.Tests
{
	public class HeizungsErfassungUndBerechnungTests
	{
		private static PipeNetworkBase CreateNetzwerk(params Medium[] medienDerVerteilerAnschlüsse)
		{
			var netzwerk = new PipeNetworkBase();
			// Creates one node per medium, named N0, N1 and so on in argument order.
			var nodes = medienDerVerteilerAnschlüsse.Select((m, i) => new NetworkNode { NodeId = "N" + i, Medium = m }).ToArray();
			netzwerk.AddObject(new EinKammernVerteiler { ObjectId = "10" }, nodes);
			// The pipe's second connection is null, which leaves an open end.
			netzwerk.AddObject(new PipeSegment { ObjectId = "11" }, new[] { nodes[0], null });
			return netzwerk;
		}

		[Fact]
		public void SingleChamberManifoldGivesUnknownConnectionsItsMedium()
		{
			// Only N1 has a known medium; after the rule runs, all three connections carry
			// HeizungswasserVorlauf.
			var netzwerk = CreateNetzwerk(Medium.Unbekannt, Medium.HeizungswasserVorlauf, Medium.Unbekannt);

			new EinkammerVerteilerErfassungsRegel().Execute(netzwerk, HeizungsGewerk.Gewerk, null);

			Assert.All(netzwerk.Bauteile.OfType<EinKammernVerteiler>().Single().Anschlüsse, a => Assert.Equal(Medium.HeizungswasserVorlauf, a.Node.Medium));
		}

		[Fact]
		public void SingleChamberManifoldWithTwoKnownMediaIsACaptureError()
		{
			var netzwerk = CreateNetzwerk(Medium.HeizungswasserVorlauf, Medium.HeizungswasserRücklauf);

			// Two different known media cannot be spread, so the rule throws.
			var exception = Assert.Throws<InvalidBauteilException>(() => new EinkammerVerteilerErfassungsRegel().Execute(netzwerk, HeizungsGewerk.Gewerk, null));

			// The error is identified by its DitaText key, not by its message text.
			Assert.Equal("EinkammernVerteilerHatKeinEindeutigesMedium", exception.DitaText.Key);
		}

		/// <summary>
		/// Only the capture controller is stubbed to return the fixed network; the calculation
		/// kernel comes from a factory that builds a new HeizungsRechenkern each time.
		/// </summary>
		private static HeizungsBerechnungsController CreateController(IMutablePipeNetwork netzwerk, GewerkAndDocumentEventAggregator eventAggregator)
		{
			var erfassungsController = MockRepository.GenerateStub<INetzwerkErfassungsController>();
			erfassungsController.Stub(c => c.GetNetzwerkMitErfasstenBauteilen()).Return(netzwerk);
			return new HeizungsBerechnungsController(HeizungsGewerk.Gewerk, erfassungsController, () => new HeizungsRechenkern(), eventAggregator, null, null, null,
				new HeizungsAuslegungsOptionenController(() => new HeizungsOptionen(), null, null), null, null);
		}

		[Fact]
		public void CalculationGivesTheHeatingResultOfTheCapturedNetworkUntilTheNetworkChanges()
		{
			var eventAggregator = new GewerkAndDocumentEventAggregator(new object(), HeizungsGewerk.Gewerk);
			var ergebnisse = new List<ErgebnisChangedEvent>();
			eventAggregator.Subscribe<ErgebnisChangedEvent>(ergebnisse.Add);
			var controller = CreateController(CreateNetzwerk(Medium.HeizungswasserVorlauf), eventAggregator);
			// InitEventListening must run first, otherwise the RohrnetzChangedEvent below would
			// not reset the controller.
			controller.InitEventListening();

			// .Result blocks until the asynchronous calculation has finished.
			var ergebnis = (IHeizungsAuslegungsErgebnis)controller.GetAuslegungsErgebnisAsync().Result;

			// The result has one distribution system, one net and one circuit, whose sections are
			// named after manifold "10" and pipe "11".
			Assert.Equal(new[] { "10", "11" }, ergebnis.HydraulischeVerteilsysteme.Single().HydraulischeNetze.Single().ZirkulationsKreise.Single().Teilstrecken.Select(t => t.TeilstreckenId));
			Assert.Equal(AuslegungsStatus.Berechnet, controller.AuslegungsStatus);
			Assert.Same(ergebnis, ergebnisse.Single().AuslegungsErgebnis);

			// A network change sets the status to UnBerechnet, publishes a result event with a
			// null result and drops the last calculated section model.
			eventAggregator.Publish(new RohrnetzChangedEvent());

			Assert.Equal(AuslegungsStatus.UnBerechnet, controller.AuslegungsStatus);
			Assert.Null(ergebnisse.Last().AuslegungsErgebnis);
			Assert.Null(controller.TryGetZuletztBerechnetesTeilstreckenModell(true));
		}

		[Fact]
		public void ANewCaptureKeepsTheSectionAttributesTheUserSet()
		{
			var controller = CreateController(CreateNetzwerk(Medium.HeizungswasserVorlauf), new GewerkAndDocumentEventAggregator(new object(), HeizungsGewerk.Gewerk));
			var teilstrecke = controller.GetTeilstrecken().First();
			// The type is set on a section object obtained before the new capture.
			teilstrecke.Merkmale.FestgelegterTeilstreckenTyp = TeilstreckenTyp.Steigleitung;

			controller.AnfordernZeichnungsErfassung();

			// After a drawing capture is requested, the status is NichtErfasst and the list of
			// last captured sections is empty. The sections fetched again, matched by id, still
			// carry the type the user set.
			Assert.Equal(TeilstreckenErfassungsStatus.NichtErfasst, controller.TeilstreckenErfassungsStatus);
			Assert.Empty(controller.GetZuletztErfassteTeilstrecken());
			var neueTeilstrecke = controller.GetTeilstrecken().Single(t => t.TeilstreckenId == teilstrecke.TeilstreckenId);
			Assert.Equal(TeilstreckenTyp.Steigleitung, neueTeilstrecke.Merkmale.FestgelegterTeilstreckenTyp);
		}
	}
}
