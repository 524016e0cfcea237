// Stand-in for the entity model Talrovel.Core.EntityModel: what the quick fixes of the hydraulic views (041) do to
// drawn components: replace drawn bends by pipes, replace a component by another symbol, turn a component.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Teigha.Geometry;

namespace Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung.BogenGenerierung
{
	/// <summary>Replaces drawn bends by pipes.</summary>
	public partial class BogenErsetzungsService
	{
		private readonly IDrawing _drawing;

		public BogenErsetzungsService(IDrawing drawing)
		{
			_drawing = drawing;
		}

		/// <summary>Each bend becomes a pipe on its layer from its first to its last connection.</summary>
		public void ErsetzeBögen(IEnumerable<RohrnetzEntity> entities)
		{
			foreach (var bogen in entities.ToArray())
			{
				var punkte = bogen.Connections.Select(c => c.VerbindungsPunkt).ToArray();
				_drawing.CadObjects.Add(new CadLine { LayerID = bogen.Layer, StartPoint = punkte.First(), EndPoint = punkte.Last() });
				_drawing.CadObjects.Erase(bogen.GetCadObject());
			}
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

		/// <summary>Turns the component (its block and connection points) around the centre of its connections.</summary>
		public void RotateAroundCenterOfConnection(double angleInDegrees)
		{
			var block = (CadBlockReference)GetCadObject();
			var punkte = Connections.Select(c => c.VerbindungsPunkt).ToArray();
			var mitte = punkte.Length == 0 ? block.Position : new Point3d(punkte.Average(p => p.X), punkte.Average(p => p.Y), punkte.Average(p => p.Z));
			var winkel = angleInDegrees * Math.PI / 180;
			Point3d Drehe(Point3d p) => new Point3d(mitte.X + (p.X - mitte.X) * Math.Cos(winkel) - (p.Y - mitte.Y) * Math.Sin(winkel),
				mitte.Y + (p.X - mitte.X) * Math.Sin(winkel) + (p.Y - mitte.Y) * Math.Cos(winkel), p.Z);
			foreach (var anschluss in Connections)
			{
				var key = ConnectionData + anschluss.ConnectionName;
				var rest = block.Data[key].IndexOf(';');
				var p = anschluss.VerbindungsPunkt = Drehe(anschluss.VerbindungsPunkt);
				block.Data[key] = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", p.X, p.Y, p.Z) + (rest < 0 ? string.Empty : block.Data[key].Substring(rest));
			}
			block.Position = Drehe(block.Position);
			block.Rotation = (block.Rotation + angleInDegrees) % 360;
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
