// Stand-in for the entity model Talrovel.Core.EntityModel: the rerouting of pipes at an invalid crossing point, as the
// heating views' quick fix (031) calls it (the entity model's geometry is not here: no crossing can be rerouted).
using Talrovel.Core.CadApi;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung.KreuzungsPunkte
{
	public partial class KreuzungsPunktErsetzungsService
	{
		public bool IsValidCrossingPoint(IDrawing drawing, PipeSegment[] crossingPointSegments) => false;

		public void ReplaceCrossingPoint(IDrawing drawing, PipeSegment[] crossingPointSegments)
		{
		}
	}
}

namespace Talrovel.Core.EntityModel.Pipework.Contracts { internal static class HeizungViewsNamespaceAnchor { } }
