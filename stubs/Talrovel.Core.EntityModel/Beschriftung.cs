// Stand-in for the entity model Talrovel.Core.EntityModel: what the labelling shared parts (007, 008) call:
// entity registration by category, the symbol base that builds its graphic object, label positions and options.
using System;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace Talrovel.Core.EntityModel.Enities
{
	/// <summary>Registers an entity class under a category name and a display name.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public partial class CadEntityRegistrationAttribute : Attribute
	{
		public CadEntityRegistrationAttribute(string category, string displayName)
		{
			Category = category;
			DisplayName = displayName;
		}

		public string Category { get; }
		public string DisplayName { get; }
	}

	/// <summary>The entity category names of the entity model.</summary>
	public static partial class CadDsr
	{
		public static partial class BeschriftungShared
		{
			public const string AnalyseLegendeEntity = nameof(AnalyseLegendeEntity);
			public const string LegendeBaseEntity = nameof(LegendeBaseEntity);
		}
	}

	public partial class CadEntity
	{
		protected CadEntity()
		{
		}

		/// <summary>Removes the entity's graphic object from the drawing.</summary>
		public virtual void Erase()
		{
			if (_cadObject == null) return;
			if (Repository != null) Repository.Drawing.CadObjects.Erase(_cadObject);
			else _cadObject.IsErased = true;
		}
	}

	/// <summary>A symbol: an entity of type T that builds its graphic object on demand.</summary>
	public abstract partial class CadSymbol<T> where T : CadEntity, new()
	{
		protected abstract CadGraphicObject CreateCadObject();

		public CadGraphicObject GetCadObject() => CadObject;
	}
}

namespace Talrovel.Core.EntityModel.Beschriftung
{
	public enum BeschriftungsPosition
	{
		Oberhalb,
		Unterhalb,
		Links,
		Rechts
	}

	public partial class SearchDistance
	{
		public double Left { get; set; }
		public double Buttom { get; set; }
		public double Right { get; set; }
		public double Top { get; set; }
	}
}

namespace Talrovel.Core.EntityModel.CadDokuAnsicht { internal static class HydraulicViewsNamespaceAnchor { } }

namespace Talrovel.Core.EntityModel.Pipework.Layermodel
{
	using System.Linq;

	public partial class LogicalLayers
	{
		/// <summary>The registered layer with the program id (a new one with that id as CAD layer when none is registered).</summary>
		public LogicalLayer this[string talrovelId]
			=> RegisteredLayers.FirstOrDefault(l => l.TalrovelID == talrovelId) ?? new LogicalLayer { TalrovelID = talrovelId, CadLayerID = talrovelId };
	}
}
