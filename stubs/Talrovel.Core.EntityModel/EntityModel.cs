// Stand-in for the entity model Talrovel.Core.EntityModel: a drawing's objects seen as entities (one entity per
// graphic object, made by the factories registered for its kind, else a plain CadEntity), the repository that
// holds them, and the logical layers (program layers by trade).
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;

namespace Talrovel.Core.EntityModel
{
	/// <summary>The entities of one drawing.</summary>
	public partial class EntityRepository
	{
		/// <summary>Factories asked in order for an entity of a graphic object; the first non-null answer is used (else a plain CadEntity).</summary>
		public static List<Func<CadGraphicObject, CadEntity>> EntityFactories { get; } = new List<Func<CadGraphicObject, CadEntity>>
		{
			CadEntity.FromEntityData,
			Heating.Heizflaechen.HeizflaechenBasisEntity.FromHeizlastDaten,
			o => o is CadBlockReference block && block.Data.ContainsKey(Pipework.Entities.RohrnetzBaseEntity.SymbolIdData) ? new Pipework.Entities.RohrnetzEntity(block) : null,
			o => o is CadLine line && Pipework.Layermodel.LogicalLayers.Instance.GetRohrnetzLayers().Any(l => string.Equals(l.CadLayerID, line.LayerID, StringComparison.OrdinalIgnoreCase)) ? new Pipework.Entities.RohrsegmentEntity(line) : null,
		};

		private readonly Dictionary<CadGraphicObject, CadEntity> _entities = new Dictionary<CadGraphicObject, CadEntity>();

		public EntityRepository(CadDrawing drawing)
		{
			Drawing = drawing;
		}

		public CadDrawing Drawing { get; }

		/// <summary>Raised when data that the calculation depends on has changed.</summary>
		public event EventHandler BerechnungsrelevanteDatenChanged;

		/// <summary>The entities, optionally only those inside the box and on the given CAD layers.</summary>
		public IEnumerable<CadEntity> GetEntities(BoundingBox boundingBox = null, string[] layers = null)
		{
			return Drawing.CadObjects
				.Where(o => layers == null || layers.Contains(o.LayerID, StringComparer.OrdinalIgnoreCase))
				.Where(o => boundingBox == null || Inside(o.GetBoundingBox(), boundingBox))
				.Select(GetEntity).ToArray();
		}

		public IEnumerable<T> GetEntities<T>(BoundingBox boundingBox = null, string[] layers = null) where T : CadEntity
			=> GetEntities(boundingBox, layers).OfType<T>().ToArray();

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

		public CadEntity TryGetEntity(CadHandle handle)
		{
			var graphicObject = Drawing.CadObjects.TryGetCadObject(handle);
			return graphicObject == null ? null : GetEntity(graphicObject);
		}

		public T GetEntity<T>(CadHandle handle) where T : CadEntity => TryGetEntity(handle) as T;

		public void OnBerechnungsrelevanteDatenChanged() => BerechnungsrelevanteDatenChanged?.Invoke(this, EventArgs.Empty);

		private static bool Inside(BoundingBox box, BoundingBox area)
			=> box.Min.X >= area.Min.X && box.Min.Y >= area.Min.Y && box.Max.X <= area.Max.X && box.Max.Y <= area.Max.Y;
	}

	public static partial class EntityRepositoryExtensions
	{
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<CadDrawing, EntityRepository> Repositories =
			new System.Runtime.CompilerServices.ConditionalWeakTable<CadDrawing, EntityRepository>();

		/// <summary>The entity repository of the drawing (one per drawing).</summary>
		public static EntityRepository GetEntityRepository(this IDrawing drawing)
			=> Repositories.GetValue(drawing.Drawing, d => new EntityRepository(d));
	}
}

namespace Talrovel.Core.EntityModel.Enities
{
	using Talrovel.Core.EntityModel.Enities.MarkerEntities;

	/// <summary>An entity: the program's view of one graphic object.</summary>
	public partial class CadEntity
	{
		private CadGraphicObject _cadObject;

		public CadEntity(CadGraphicObject cadObject)
		{
			_cadObject = cadObject;
		}

		public EntityRepository Repository { get; internal set; }

		public string Handle => _cadObject.Handle;

		public string Layer => _cadObject.LayerID;

		public CadGraphicObject CadGraphicObject => _cadObject;

		public CadGraphicObject GetCadObject() => _cadObject;

		public BoundingBox BoundingBox => GetBoundingBox();

		public virtual BoundingBox GetBoundingBox() => _cadObject.GetBoundingBox();

		/// <summary>The markers shown on the entity.</summary>
		public List<MarkerEntity> Markers { get; } = new List<MarkerEntity>();

		public void AddMarkerEntity(MarkerEntity marker) => Markers.Add(marker);

		/// <summary>Writes changed entity data back into the graphic object.</summary>
		public virtual void Save()
		{
		}

		/// <summary>Tells the drawing that the object has changed.</summary>
		public virtual void UpdateDrawing()
		{
			Save();
			Repository?.Drawing.CadObjects.Update(_cadObject);
		}
	}
}

namespace Talrovel.Core.EntityModel.Enities.MarkerEntities
{
	using Talrovel.Core.CadApi.CadFormat;

	/// <summary>A marker drawn over an entity.</summary>
	public abstract partial class MarkerEntity
	{
		protected MarkerEntity(CadColor color)
		{
			Color = color;
		}

		public CadColor Color { get; }
	}

	/// <summary>A frame around the entity in the plan.</summary>
	public partial class BoundingLine2dMarkerEntity : MarkerEntity
	{
		public BoundingLine2dMarkerEntity(CadColor color) : base(color)
		{
		}
	}
}

namespace Talrovel.Core.EntityModel.Pipework.Entities
{
	using System.Globalization;
	using Talrovel.Core.EntityModel.Enities;
	using Teigha.Geometry;

	public enum Direction
	{
		Undefined,
		Input,
		Output,
		InToOutOfNetwork,
		OutOfNetworkToIn
	}

	/// <summary>
	/// A connection point of a pipe-network symbol. In the drawing file a block carries it as entity data
	/// "Connection.&lt;name&gt;" = "x,y,z;layer;direction;attachable layers separated by |".
	/// </summary>
	public partial class CadEntityConnection
	{
		public string ConnectionName { get; set; }
		public Point3d VerbindungsPunkt { get; set; }
		public string LayerID { get; set; } = "";
		public Direction Direction { get; set; }
		public IEnumerable<string> AnschliessbareLayer { get; set; } = new string[0];
	}

	/// <summary>The id of a symbol of the symbol library.</summary>
	public partial struct CadSymbolId
	{
		public CadSymbolId(string id)
		{
			Id = id;
		}

		public string Id { get; }

		public override string ToString() => Id;
	}

	/// <summary>Whether the entity hands its section data over to the section it lies on.</summary>
	public partial class TeilstreckenInfo
	{
		public bool UebernehmeTeilstreckenDaten { get; set; }
	}

	/// <summary>A drawing object that takes part in a pipe network (symbol or pipe).</summary>
	public abstract partial class RohrnetzBaseEntity : CadEntity
	{
		public const string SymbolIdData = "SymbolId";
		public const string ConnectionData = "Connection.";
		public const string TeilstreckendatenData = "UebernehmeTeilstreckenDaten";

		protected RohrnetzBaseEntity(CadGraphicObject cadObject) : base(cadObject)
		{
			cadObject.Data.TryGetValue(TeilstreckendatenData, out var uebernehme);
			Teilstreckendaten = new TeilstreckenInfo { UebernehmeTeilstreckenDaten = uebernehme == "true" };
		}

		public virtual string SymbolId => GetCadObject().Data.TryGetValue(SymbolIdData, out var id) ? id : null;

		public virtual string OriginalSymbolId => GetCadObject().Data.TryGetValue("OriginalSymbolId", out var id) ? id : null;

		public string Bauteilklasse => GetCadObject().Data.TryGetValue("Bauteilklasse", out var klasse) ? klasse : null;

		public TeilstreckenInfo Teilstreckendaten { get; }

		// The connections as read from the entity data, each with the key it was read under.
		private KeyValuePair<string, CadEntityConnection>[] _connections;

		/// <summary>The connections, read from the entity data once (Save writes a renamed one back under its new name).</summary>
		public virtual IEnumerable<CadEntityConnection> Connections => (_connections ??= GetCadObject().Data
			.Where(d => d.Key.StartsWith(ConnectionData, StringComparison.Ordinal))
			.Select(d => new KeyValuePair<string, CadEntityConnection>(d.Key, ParseConnection(d.Key.Substring(ConnectionData.Length), d.Value))).ToArray())
			.Select(c => c.Value).ToArray();

		public override void Save()
		{
			GetCadObject().Data[TeilstreckendatenData] = Teilstreckendaten.UebernehmeTeilstreckenDaten ? "true" : "false";
			_beschriftung?.WriteEntityData(GetCadObject().Data);
			for (var i = 0; i < (_connections?.Length ?? 0); i++)
			{
				var (key, connection) = (_connections[i].Key, _connections[i].Value);
				if (key != ConnectionData + connection.ConnectionName && GetCadObject().Data.TryGetValue(key, out var value))
				{
					// Removed and added at once, the renamed connection keeps its place among the data.
					GetCadObject().Data.Remove(key);
					GetCadObject().Data[ConnectionData + connection.ConnectionName] = value;
					_connections[i] = new KeyValuePair<string, CadEntityConnection>(ConnectionData + connection.ConnectionName, connection);
				}
			}
		}

		private static CadEntityConnection ParseConnection(string name, string value)
		{
			var parts = (value ?? string.Empty).Split(';');
			var xyz = parts[0].Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
			return new CadEntityConnection
			{
				ConnectionName = name,
				VerbindungsPunkt = new Point3d(xyz[0], xyz.Length > 1 ? xyz[1] : 0, xyz.Length > 2 ? xyz[2] : 0),
				LayerID = parts.Length > 1 ? parts[1] : "",
				Direction = parts.Length > 2 && parts[2].Length > 0 ? (Direction)Enum.Parse(typeof(Direction), parts[2], true) : Direction.Undefined,
				AnschliessbareLayer = parts.Length > 3 ? parts[3].Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries) : new string[0],
			};
		}
	}

	/// <summary>An inserted pipe-network symbol (block with a symbol id).</summary>
	public partial class RohrnetzEntity : RohrnetzBaseEntity
	{
		public RohrnetzEntity(CadBlockReference blockReference) : base(blockReference)
		{
		}
	}

	/// <summary>A pipe (line on a pipe layer); its two ends are its connections.</summary>
	public partial class RohrsegmentEntity : RohrnetzBaseEntity
	{
		public RohrsegmentEntity(CadLine line) : base(line)
		{
		}

		public override string SymbolId => "PipeSegment";

		public override IEnumerable<CadEntityConnection> Connections
		{
			get
			{
				var line = (CadLine)GetCadObject();
				return new[]
				{
					new CadEntityConnection { ConnectionName = "1", VerbindungsPunkt = line.StartPoint, LayerID = line.LayerID },
					new CadEntityConnection { ConnectionName = "2", VerbindungsPunkt = line.EndPoint, LayerID = line.LayerID },
				};
			}
		}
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
		// Short ids of the hydraulic trades (IGewerk.OldId) name the same trades.
		TW = FrischWasser,
		HZ = Heizung,
		AW = EntWaesserung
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
		/// <summary>The program's pipe layers of the trades (those the capture knows); the drawings' own layers are added to them.</summary>
		public static IEnumerable<LogicalLayer> ProgrammLayer { get; } = new[] { "KW", "WW", "ZK" }.Select(id => Rohrlayer(id, GewerkId.FrischWasser))
			.Concat(new[] { "VL", "RL" }.Select(id => Rohrlayer(id, GewerkId.Heizung)))
			.Concat(new[] { "SW", "RW", "MW", "DEND_LT" }.Select(id => Rohrlayer(id, GewerkId.EntWaesserung))).ToArray();

		private static LogicalLayer Rohrlayer(string id, GewerkId gewerkId)
			=> new LogicalLayer { TalrovelID = id, CadLayerID = id, GewerkId = gewerkId, IsPipeLayer = true, Berechnungsrelevant = true };

		// After the program's layers, which its constructor takes.
		public static LogicalLayers Instance { get; } = new LogicalLayers();

		public List<LogicalLayer> RegisteredLayers { get; } = new List<LogicalLayer>(ProgrammLayer);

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
