// Stand-in for the entity model Talrovel.Core.EntityModel: what the converter part (035) calls: heating surfaces
// (a pipe-network symbol) and the entities of a trade's program layers.
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.EntityModel.Pipework.Layermodel;

namespace Talrovel.Core.EntityModel.Heating.Heizflaechen
{
	/// <summary>A heating surface (radiator, floor heating) inserted as a symbol.</summary>
	public partial class HeizflaechenBasisEntity : RohrnetzEntity
	{
		public HeizflaechenBasisEntity(CadBlockReference blockReference) : base(blockReference)
		{
		}
	}
}

namespace Talrovel.Core.EntityModel.Pipework.ExtensionMethods
{
	public static partial class PipeworkExtensions
	{
		/// <summary>The entities on the program layers of the trade.</summary>
		public static IEnumerable<CadEntity> GetAllEntitiesFromGewerk(this IDrawing drawing, GewerkId gewerkId)
		{
			var layers = LogicalLayers.Instance.GetGewerkSpecificLayers(gewerkId).Select(l => l.CadLayerID).ToArray();
			return drawing.GetEntityRepository().GetEntities(null, layers);
		}
	}
}
