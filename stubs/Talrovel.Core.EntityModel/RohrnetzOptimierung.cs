// Stand-in for the entity model Talrovel.Core.EntityModel (optimisation of the drawn pipe network): what the capture
// rule of 036 (GezeichnetesRohrnetzOptimierungsRegel) calls. The optimisation itself is not here: the rules change
// nothing in the drawing.
using System.Collections.Generic;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung.Rules;

namespace Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung
{
	/// <summary>Runs optimisation rules on the drawing for a trade.</summary>
	public partial interface IGezeichnetesRohrnetzOptimierungsService
	{
		void Execute(GewerkId gewerkId, IEnumerable<IRohrnetzOptimierungsRegel> regeln);
	}

	public partial class GezeichnetesRohrnetzOptimierungsService : IGezeichnetesRohrnetzOptimierungsService
	{
		public void Execute(GewerkId gewerkId, IEnumerable<IRohrnetzOptimierungsRegel> regeln)
		{
			foreach (var regel in regeln)
			{
				regel.Execute(gewerkId);
			}
		}
	}

	/// <summary>Finds line ends lying on other lines of a layer.</summary>
	public partial class LayerVerbinderSweepLineAlgorithmus
	{
	}
}

namespace Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung.Rules
{
	public partial interface IRohrnetzOptimierungsRegel
	{
		void Execute(GewerkId gewerkId);
	}

	/// <summary>Explodes components the library no longer has.</summary>
	public partial class ExplodeObsoleteBauteileRegel : IRohrnetzOptimierungsRegel
	{
		private readonly IDrawing _drawing;

		public ExplodeObsoleteBauteileRegel(IDrawing drawing)
		{
			_drawing = drawing;
		}

		public void Execute(GewerkId gewerkId)
		{
		}
	}

	/// <summary>Moves components onto the layer of their trade.</summary>
	public partial class ChangeBauteilLayerRegel : IRohrnetzOptimierungsRegel
	{
		private readonly IDrawing _drawing;

		public ChangeBauteilLayerRegel(IDrawing drawing)
		{
			_drawing = drawing;
		}

		public void Execute(GewerkId gewerkId)
		{
		}
	}
}
