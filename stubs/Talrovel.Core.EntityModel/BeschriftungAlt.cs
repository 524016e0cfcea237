// Stand-in for the entity model Talrovel.Core.EntityModel: what the labelling parts (001, 009, 027, 055) call: label
// settings and the label provider of labellable entities, text orientation, entity moves and erases, symbols added to
// a drawing with their entity (its string data kept in the graphic object's data, read back when a drawing is loaded).
// An entity's label state (Beschriften, its settings and offset) is kept in its object's entity data the same way.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Options;
using Teigha.Geometry;

namespace Talrovel.Core.EntityModel.Beschriftung
{
	public enum TextOrientation
	{
		Horizontal = 0,
		RotatedRechtsUm90Grad = 90,
		BezugElement = -1
	}

	public enum Beschriften
	{
		NichtBeschriften,
		Nein,
		Ja,
		Auto,
		JaAberNichtNeuPositionieren
	}

	/// <summary>How one entity is labelled.</summary>
	[Serializable]
	public partial class BeschriftungsSetting
	{
		public string Merkmale { get; set; }
		public string MerkmalFormat { get; set; }
		public string TextStyle { get; set; }
		public TextOrientation TextOrientation { get; set; }
		public BeschriftungsPosition Positionierung { get; set; }
		public bool UseLayerColor { get; set; }
		public bool IsIndividualLabel { get; set; }
		public bool IsIndividualPosition { get; set; }

		public BeschriftungsSetting Clone() => (BeschriftungsSetting)MemberwiseClone();
	}

	/// <summary>The label data of a labellable entity.</summary>
	public partial class BeschriftungsProvider
	{
		public BeschriftungsProvider()
		{
			ResetToDefault();
		}

		public void ResetToDefault()
		{
			Beschriften = Beschriften.NichtBeschriften;
			Settings = null;
			RelativePosition = default(Vector3d);
		}

		public Beschriften Beschriften { get; set; }
		public Enities.CadEntity BeschrifteteEntity { get; set; }
		public Vector3d RelativePosition { get; set; }
		public BeschriftungsSetting Settings { get; set; }

		private const string BeschriftenData = "Beschriften";
		private const string SettingsData = "BeschriftungsSetting";
		private const string RelativePositionData = "BeschriftungRelativePosition";
		private static readonly XmlSerializer SettingsSerializer = new XmlSerializer(typeof(BeschriftungsSetting));

		/// <summary>Reads the label state from an object's entity data (what it does not carry stays as it is).</summary>
		internal void ReadEntityData(IDictionary<string, string> data)
		{
			if (data.TryGetValue(BeschriftenData, out var beschriften)) Beschriften = (Beschriften)Enum.Parse(typeof(Beschriften), beschriften, true);
			if (data.TryGetValue(SettingsData, out var settings)) Settings = (BeschriftungsSetting)SettingsSerializer.Deserialize(new StringReader(settings));
			if (data.TryGetValue(RelativePositionData, out var position)) RelativePosition = new Vector3d(position.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray());
		}

		/// <summary>Writes the label state into an object's entity data.</summary>
		internal void WriteEntityData(IDictionary<string, string> data)
		{
			data[BeschriftenData] = Beschriften.ToString();
			data.Remove(SettingsData);
			if (Settings != null)
			{
				var xml = new StringWriter();
				using (var writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
				{
					SettingsSerializer.Serialize(writer, Settings, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
				}
				data[SettingsData] = xml.ToString();
			}
			data[RelativePositionData] = string.Join(",", RelativePosition.ToArray().Select(v => v.ToString(CultureInfo.InvariantCulture)));
		}
	}

	/// <summary>An entity that can carry a label.</summary>
	public partial interface IBeschriftbareEntity
	{
		BeschriftungsProvider Beschriftung { get; }
	}
}

namespace Talrovel.Core.EntityModel.Options
{
	public partial class SmartEraseOptions
	{
	}
}

namespace Talrovel.Core.EntityModel.Enities
{
	public partial class CadEntity
	{
		internal const string EntityTypeData = "EntityType";

		public EntityRepository EntityRepository => Repository;

		public IDrawing Drawing => Repository?.Drawing;

		/// <summary>Called when the user has moved the entity's block (nothing by default).</summary>
		public virtual void MoveEntity(CadBlockReference originalBlockRef, CadBlockReference movedBlockRef, IComponentRepository bauteilRepository)
		{
		}

		/// <summary>Called when the user erases the entity.</summary>
		public virtual void SmartErase(SmartEraseOptions smartEraseOptions, IComponentRepository bauteilRepository)
		{
			Erase();
		}

		internal void Attach(CadGraphicObject cadObject, EntityRepository repository)
		{
			_cadObject = cadObject;
			Repository = repository;
		}

		private static string Category(Type type) => type.GetCustomAttribute<CadEntityRegistrationAttribute>()?.Category ?? type.Name;

		private static PropertyInfo[] DataProperties(Type type) => type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
			.Where(p => p.PropertyType == typeof(string) && p.CanWrite && p.DeclaringType != typeof(CadEntity)).ToArray();

		/// <summary>Writes the entity's kind and string properties into the object's data.</summary>
		internal void WriteEntityData(CadGraphicObject cadObject)
		{
			cadObject.Data[EntityTypeData] = Category(GetType());
			foreach (var property in DataProperties(GetType()))
			{
				var value = (string)property.GetValue(this);
				if (value != null) cadObject.Data[property.Name] = value;
			}
		}

		/// <summary>The entity a drawing object carries in its data (null when it carries none).</summary>
		public static CadEntity FromEntityData(CadGraphicObject cadObject)
		{
			if (!cadObject.Data.TryGetValue(EntityTypeData, out var category)) return null;
			var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
				{
					try { return a.GetTypes(); }
					catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
				})
				.FirstOrDefault(t => t.IsClass && !t.IsAbstract && Category(t) == category && typeof(CadEntity).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null);
			if (type == null) return null;
			var entity = (CadEntity)Activator.CreateInstance(type);
			foreach (var property in DataProperties(type))
			{
				if (cadObject.Data.TryGetValue(property.Name, out var value)) property.SetValue(entity, value);
			}
			entity._cadObject = cadObject;
			return entity;
		}
	}

	public abstract partial class CadSymbol<T>
	{
		private CadGraphicObject _symbolObject;

		/// <summary>The entity the symbol stands for.</summary>
		public T DataEntity { get; } = new T();

		/// <summary>The symbol's graphic object (built once).</summary>
		public CadGraphicObject CadObject => _symbolObject ?? (_symbolObject = CreateCadObject());

		/// <summary>Adds the graphic object (and its block) to the drawing, with the entity attached.</summary>
		public virtual void AddToDrawing(IDrawing cadDocument)
		{
			var cadObject = CadObject;
			if (cadObject is CadBlockReference reference && reference.ReferencedBlock != null)
			{
				if (string.IsNullOrEmpty(reference.ReferencedBlock.Name)) reference.ReferencedBlock.Name = "*U" + Guid.NewGuid().ToString("N");
				reference.BlockName = reference.ReferencedBlock.Name;
				cadDocument.Blocks.Add(reference.ReferencedBlock);
			}
			DataEntity.WriteEntityData(cadObject);
			cadDocument.GetEntityRepository().Register(cadObject, DataEntity);
			cadDocument.CadObjects.Add(cadObject);
		}
	}
}

namespace Talrovel.Core.EntityModel
{
	using Talrovel.Core.EntityModel.Enities;

	public partial class EntityRepository
	{
		public CadEntity GetEntity(string handle) => string.IsNullOrEmpty(handle) ? null : TryGetEntity(new CadHandle(handle));

		internal void Register(CadGraphicObject cadObject, CadEntity entity)
		{
			entity.Attach(cadObject, this);
			_entities[cadObject] = entity;
		}
	}
}
