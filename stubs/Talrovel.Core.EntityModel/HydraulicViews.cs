// Stand-in for the entity model Talrovel.Core.EntityModel: what the quick fixes of the hydraulic views (041) do to
// drawn components: replace drawn bends by pipes, replace a component by another symbol, turn a component.
using System.Collections.Generic;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;

namespace Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung.BogenGenerierung
{
	/// <summary>Replaces drawn bends by pipes (no bends are drawn in the stand-in's drawings).</summary>
	public partial class BogenErsetzungsService
	{
		public BogenErsetzungsService(IDrawing drawing)
		{
		}

		public void ErsetzeBögen(IEnumerable<RohrnetzEntity> entities)
		{
		}
	}
}

namespace Talrovel.Core.EntityModel.Pipework.Entities
{
	public partial class RohrnetzEntity
	{
		/// <summary>Replaces the component by the symbol (the component library is passed as the caller has it): the drawing object takes the new symbol id.</summary>
		public void SmartReplace(GewerkId gewerkId, string idOfNewSymbol, DrawingType drawingType, object componentRepository)
		{
			GetCadObject().Data[SymbolIdData] = idOfNewSymbol;
		}

		/// <summary>Turns the component around the centre of its connections.</summary>
		public void RotateAroundCenterOfConnection(double angleInDegrees)
		{
		}
	}
}

namespace Talrovel.Core.EntityModel
{
	using Talrovel.Core.EntityModel.Enities;

	public partial class EntityRepository
	{
		public CadEntity GetEntity(CadHandle handle) => TryGetEntity(handle);

		public T GetEntity<T>(string handle) where T : CadEntity => TryGetEntity(new CadHandle(handle)) as T;
	}
}
