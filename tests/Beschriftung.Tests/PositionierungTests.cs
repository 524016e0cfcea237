/*
 * Tests label placement. It covers the registry of strategies for each label position and a
 * bitmap-based service that looks for a free spot beside a component in a loaded drawing. The
 * static constructor registers an application data repository in the global Unity container before
 * any test runs, because the tests need it to be there.
 */
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Positionierung;
using Talrovel.Beschriftung.Shared.Services.Positionierung.Strategies;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Studio.Engine.Resolver;
using Teigha.Geometry;
using Xunit;

namespace Beschriftung.Tests
{
	public class PositionierungTests
	{
		static PositionierungTests()
		{
			// The ??= keeps a container that already exists in the process, so registrations made
			// by other test classes are not thrown away.
			ServiceLocator.GlobalUnityContainer ??= new UnityContainer();
			ServiceLocator.GlobalUnityContainer.RegisterInstance<IApplicationDataRepository>(new ApplicationDataRepository());
		}

		[Fact]
		public void Standardstrategie_ist_oberhalb_und_jede_Position_hat_eine_Strategie()
		{
			Assert.IsType<OberhalbPositionieren>(PositionierungsStrategie.DefaultStrategy);
			// Both sides are sorted, so the order in which strategies are discovered does not
			// matter; each of the four positions must appear exactly once as a strategy Name.
			Assert.Equal(
				new[] { BeschriftungsPosition.Oberhalb, BeschriftungsPosition.Unterhalb, BeschriftungsPosition.Links, BeschriftungsPosition.Rechts }.OrderBy(p => p),
				PositionierungsStrategie.AllStrategiesInThisAssembly.Select(s => s.Name).OrderBy(p => p));
		}

		[Fact]
		public void Beschriftung_weicht_gezeichneten_Objekten_aus()
		{
			// The line at y = 1.2 runs from x = -5 to 5, just above the component box, which spans
			// y -0.5 to 0.5.
			var zeichnung = new CadDrawing();
			// a pipe right above the component: the label may not sit on it
			zeichnung.CadObjects.Add(new CadLine { StartPoint = new Point3d(-5, 1.2, 0), EndPoint = new Point3d(5, 1.2, 0) });
			var service = new BitmapPositionierungsService();
			service.LoadCadDocument(zeichnung);
			var bauteil = new BoundingBox(new Point3d(-0.5, -0.5, 0), new Point3d(0.5, 0.5, 0));
			// The label is 2 wide and 0.5 high.
			var beschriftung = new BoundingBox(2, 0.5);

			// The preferred position is passed as the enum member's name; the anchor (0, 0.5) is
			// the top middle of the component.
			var position = service.ErmittleOptimalePosition(bauteil, beschriftung, new Point3d(0, 0.5, 0), BeschriftungsPosition.Oberhalb.ToString());

			Assert.NotNull(position);
			// Rebuilds the label rectangle, taking the returned point as its lower-left corner and
			// using the 2 × 0.5 size.
			var feld = new BoundingBox(position.Value, position.Value + new Vector3d(2, 0.5, 0));
			// The label covers the line exactly when its y range contains 1.2. For example, a
			// bottom at 0.8 gives 0.8..1.3 and fails, while a bottom at 0.5 gives 0.5..1.0 and
			// passes.
			Assert.False(feld.Min.Y <= 1.2 && feld.Max.Y >= 1.2, $"Beschriftung bei {position} verdeckt die Leitung");
		}

		[Fact]
		public void Ohne_Kandidaten_gibt_es_keine_Position()
		{
			var service = new BitmapPositionierungsService();
			// An empty drawing is still loaded before the query is made.
			service.LoadCadDocument(new CadDrawing());

			// With an empty candidate array the result is null, not a default point.
			Assert.Null(service.ErmittleOptimalePosition(new BoundingBox(1, 1), new Point3d[0]));
		}
	}
}
