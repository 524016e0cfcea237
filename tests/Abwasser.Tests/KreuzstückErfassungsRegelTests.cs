/*
 * Checks the rule that replaces a node where four waste-water pipes meet with a generated four-way
 * fitting. It also checks that the rule removes such a generated fitting once its node no longer
 * has four pipes. Netz builds a network of pipes that all end at the origin, and Erfasse runs the
 * rule over that network for the waste-water trade. Each test then inspects the network's
 * components and nodes. The second test runs the rule twice on one network, so the rule must
 * accept a network it has already changed.
 */
using System.Linq;
using System.Windows.Media.Media3D;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.KomplexeBauteile;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Abwasser.Services.Erfassung;
using Xunit;

namespace Talrovel.Studio.Abwasser.Tests
{
	/// <summary>The capture rule for four-way fittings of waste water (023) on a network of pipes.</summary>
	public class KreuzstückErfassungsRegelTests
	{
		/// <summary>
		/// Every pipe built by Netz ends at this position, and the fitting's nodes are compared
		/// against it.
		/// </summary>
		private static readonly Point3D Mitte = new Point3D(0, 0, 0);

		/// <summary>Four pipes a, b, c, d ending at one node (0,0,0), each with its medium.</summary>
		private static PipeNetworkBase Netz(params (string Id, Point3D Ende, Medium Medium)[] rohre)
		{
			var netz = new PipeNetworkBase();
			foreach (var (id, ende, medium) in rohre)
			{
				// Each pipe gets two connections, one per end, both carrying the pipe's medium.
				// AddObject receives the far end first and the shared centre second.
				var rohr = new PipeSegment { ObjectId = id, Medium = medium };
				rohr.Anschlüsse.Add(new Anschluss { Einbauteil = rohr, Medium = medium });
				rohr.Anschlüsse.Add(new Anschluss { Einbauteil = rohr, Medium = medium });
				netz.AddObject(rohr, new PointWithMedium(ende, medium), new PointWithMedium(Mitte, medium));
			}
			return netz;
		}

		/// <summary>
		/// Runs the capture rule once, with a console progress indicator and null as the last
		/// argument. The tests call it again after every change to the network.
		/// </summary>
		private static void Erfasse(IMutablePipeNetwork netz) =>
			new AbwasserKreuzstückErfassungsRegel(new ConsoleProgressIndicator()).Execute(netz, AbwasserGewerk.Gewerk, null);

		[Fact]
		public void AFittingIsInsertedAtANodeWithFourConnections()
		{
			// Pipe "c" carries rain water while the others carry foul water, so each branch must
			// keep its own neighbour's medium instead of one medium for the whole fitting.
			var netz = Netz(("a", new Point3D(-1, 0, 0), Medium.Schmutzwasser), ("b", new Point3D(1, 0, 0), Medium.Schmutzwasser),
				("c", new Point3D(0, 1, 0), Medium.Regenwasser), ("d", new Point3D(0, -1, 0), Medium.Schmutzwasser));

			Erfasse(netz);

			var kreuzstück = Assert.Single(netz.Bauteile.OfType<AbwasserKreuzstück>());
			// The expected id joins the neighbour ids in the order a, b, c, d, which is the order
			// the pipes were added.
			Assert.Equal("kzst-a-b-c-d", kreuzstück.ObjectId);
			Assert.True(kreuzstück.IstGeneriertesBauteil);
			// Each neighbour ends at its own node of the fitting, at the old node's position, and each branch takes its medium.
			Assert.Equal(new[] { "a", "b", "c", "d" }, kreuzstück.Anschlüsse.Select(k => k.Node.Anschlüsse.Single(a => a.Einbauteil != kreuzstück).Einbauteil.ObjectId));
			Assert.All(kreuzstück.Anschlüsse, a => Assert.Equal(Mitte, a.Node.Position));
			Assert.Equal(new[] { "Schmutzwasser", "Schmutzwasser", "Regenwasser", "Schmutzwasser" }, kreuzstück.Einbauteile.Select(z => z.Medium.ToString()));
			// After the rule no node keeps four connections, because each pipe now ends at one of
			// the fitting's own nodes.
			Assert.DoesNotContain(netz.Nodes, n => n.Anschlüsse.Count() == 4);
		}

		[Fact]
		public void AGeneratedFittingThatLostANeighbourIsRemovedAndAPlacedOneStays()
		{
			var netz = Netz(("a", new Point3D(-1, 0, 0), Medium.Schmutzwasser), ("b", new Point3D(1, 0, 0), Medium.Schmutzwasser),
				("c", new Point3D(0, 1, 0), Medium.Schmutzwasser), ("d", new Point3D(0, -1, 0), Medium.Schmutzwasser));
			Erfasse(netz);
			// This fitting is placed directly rather than generated, and it sits alone at (5,0,0).
			// It must survive the second run.
			var platziert = new AbwasserKreuzstück { ObjectId = "gesetzt" };
			netz.AddObject(platziert, new PointWithMedium(new Point3D(5, 0, 0), Medium.Schmutzwasser));

			// Removing pipe "d" leaves the generated fitting with three neighbours, so the second
			// run removes it.
			netz.RemoveBauteil(netz.Bauteile.Single(b => b.ObjectId == "d"));
			Erfasse(netz);

			Assert.Equal(new[] { "gesetzt" }, netz.Bauteile.OfType<AbwasserKreuzstück>().Select(k => k.ObjectId));
		}
	}
}
