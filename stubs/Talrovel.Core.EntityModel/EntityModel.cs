// Stand-in for the entity model Talrovel.Core.EntityModel: a drawing's objects seen as entities (one entity per
// graphic object, made by the factories registered for its kind, else a plain CadEntity), the repository that
// holds them, and the logical layers (program layers by trade).
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;

namespace Talrovel.Core.EntityModel
{
	/// <summary>The entities of one drawing.</summary>
	public partial class EntityRepository
	{
		/// <summary>Factories asked in order for an entity of a graphic object; the first non-null answer is used.</summary>
		public static List<Func<CadGraphicObject, CadEntity>> EntityFactories { get; } = new List<Func<CadGraphicObject, CadEntity>>();

		private readonly Dictionary<CadGraphicObject, CadEntity> _entities = new Dictionary<CadGraphicObject, CadEntity>();

		public EntityRepository(CadDrawing drawing)
		{
			Drawing = drawing;
		}

		public CadDrawing Drawing { get; }

		/// <summary>Raised when data that the calculation depends on has changed.</summary>
		public event EventHandler BerechnungsrelevanteDatenChanged;

		public IEnumerable<CadEntity> GetEntities() => Drawing.CadObjects.Select(GetEntity).ToArray();

		public CadEntity GetEntity(CadGraphicObject graphicObject)
		{
			if (!_entities.TryGetValue(graphicObject, out var entity))
			{
				entity = EntityFactories.Select(f => f(graphicObject)).FirstOrDefault(e => e != null) ?? new CadEntity(graphicObject);
				entity.Repository = this;
				_entities[graphicObject] = entity;
			}
			return entity;
		}

		public CadEntity TryGetEntity(long handle)
		{
			var graphicObject = Drawing.CadObjects.TryGetCadObject(handle);
			return graphicObject == null ? null : GetEntity(graphicObject);
		}

		public void OnBerechnungsrelevanteDatenChanged() => BerechnungsrelevanteDatenChanged?.Invoke(this, EventArgs.Empty);
	}
}

namespace Talrovel.Core.EntityModel.Enities
{
	/// <summary>An entity: the program's view of one graphic object.</summary>
	public partial class CadEntity
	{
		private readonly CadGraphicObject _cadObject;

		public CadEntity(CadGraphicObject cadObject)
		{
			_cadObject = cadObject;
		}

		public EntityRepository Repository { get; internal set; }

		public long Handle => _cadObject.Handle;

		public string Layer => _cadObject.Layer;

		public CadGraphicObject GetCadObject() => _cadObject;
	}
}

namespace Talrovel.Core.EntityModel.Pipework.GewerkModel
{
	public enum GewerkId
	{
		FrischWasser,
		EntWaesserung,
		Heizung,
		Gas,
		Luft,
		Lueftungstechnik,
		EWasser,
		// Short ids of the hydraulic trades (IGewerk.OldId).
		TW,
		HZ,
		AW
	}
}

namespace Talrovel.Core.EntityModel.Pipework.Layermodel
{
	/// <summary>A program layer: its id, its trade and whether the calculation depends on it.</summary>
	public partial class LogicalLayer
	{
		public string TalrovelID { get; set; }

		/// <summary>The CAD layer it stands for.</summary>
		public string CadLayerID { get; set; }

		public GewerkId? GewerkId { get; set; }

		public bool Berechnungsrelevant { get; set; }

		public bool IsPipeLayer { get; set; }

		public bool Visible { get; set; } = true;
	}

	/// <summary>The registered program layers.</summary>
	public partial class LogicalLayers
	{
		public static LogicalLayers Instance { get; } = new LogicalLayers();

		public List<LogicalLayer> RegisteredLayers { get; } = new List<LogicalLayer>();

		/// <summary>The layer registered for the CAD layer (and trade, when given), else null.</summary>
		public LogicalLayer TryGetLogicalLayerByCadLayerId(string cadLayerId, GewerkId? gewerkId)
		{
			return RegisteredLayers.FirstOrDefault(l => string.Equals(l.CadLayerID, cadLayerId, StringComparison.OrdinalIgnoreCase)
				&& (gewerkId == null || l.GewerkId == gewerkId));
		}

		public IEnumerable<LogicalLayer> GetGewerkSpecificLayers(GewerkId gewerkId) => RegisteredLayers.Where(l => l.GewerkId == gewerkId);

		public IEnumerable<LogicalLayer> GetRohrnetzLayers() => RegisteredLayers.Where(l => l.IsPipeLayer);
	}
}
