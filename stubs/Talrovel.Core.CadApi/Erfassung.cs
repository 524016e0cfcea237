// Stand-in for the CAD interface Talrovel.Core.CadApi: what the capture part (036) calls: code sections that unlock
// all layers or ignore modifications of the drawing while they are open (no object events), and Teigha geometry helpers.
using System;
using Teigha.Geometry;

namespace Talrovel.Core.CadApi.CodeSections
{
	/// <summary>While open, all layers of the drawing are unlocked (the stand-in's layers are never locked).</summary>
	public partial class AllLayersUnlockedSection : IDisposable
	{
		public AllLayersUnlockedSection(IDrawing drawing)
		{
		}

		public void Dispose()
		{
		}
	}

	/// <summary>While open, changes of the drawing are not reported (the drawing raises no object events).</summary>
	public partial class IgnoreCadDocumentModificationsSection : IDisposable
	{
		private readonly CadDrawing _drawing;

		public IgnoreCadDocumentModificationsSection(IDrawing drawing, bool addToUndoStack = false)
		{
			_drawing = drawing.Drawing;
			_drawing.ActionsDisabled++;
		}

		public void Dispose()
		{
			_drawing.ActionsDisabled--;
		}
	}
}

namespace Talrovel.Core.CadApi.TeighaExtensions
{
	public static partial class TeighaExtensions
	{
		public static Point3d SwapYZ(this Point3d point) => new Point3d(point.X, point.Z, point.Y);

		public static Point3d RoundPoint3d(this Point3d point, int digits)
			=> new Point3d(Math.Round(point.X, digits), Math.Round(point.Y, digits), Math.Round(point.Z, digits));

		public static Vector3d GetAsVector(this Point3d point) => new Vector3d(point.X, point.Y, point.Z);

		public static System.Windows.Media.Media3D.Point3D AsPoint3D(this Point3d point) => new System.Windows.Media.Media3D.Point3D(point.X, point.Y, point.Z);
	}
}

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// A binary data block attached to a graphic object (its entity data, or Y-data), kept in the object's data
	/// under one key (base64), so it is saved with the drawing.
	/// </summary>
	public partial class CadEntityData
	{
		private readonly CadGraphicObject _owner;
		private readonly string _key;

		public CadEntityData(CadGraphicObject owner, string key)
		{
			_owner = owner;
			_key = key;
		}

		public string ObjectType
		{
			get => _owner.Data.TryGetValue(_key + ".Type", out var type) ? type : null;
			set => _owner.Data[_key + ".Type"] = value;
		}

		public bool ContainsBinaryData() => _owner.Data.ContainsKey(_key);

		public byte[] GetBinaryByteArray() => _owner.Data.TryGetValue(_key, out var text) ? Convert.FromBase64String(text) : null;

		public void SetBinaryData(byte[] bytes) => _owner.Data[_key] = Convert.ToBase64String(bytes);

		public void Clear()
		{
			_owner.Data.Remove(_key);
			_owner.Data.Remove(_key + ".Type");
		}
	}

	public abstract partial class CadGraphicObject
	{
		public CadEntityData EntityData => new CadEntityData(this, "EntityData");

		public CadEntityData YData => new CadEntityData(this, "YData");
	}

	public partial class CadBlockReference
	{
		public string ReferencedBlockName => BlockName;
	}
}

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	using System.Collections.Generic;
	using System.Linq;

	public partial class BoundingBox
	{
		public bool Contains(Point3d point)
			=> point.X >= Min.X && point.X <= Max.X && point.Y >= Min.Y && point.Y <= Max.Y;
	}

	public static partial class GraphicObjectExtensions
	{
		/// <summary>The box around all objects (null for none).</summary>
		public static BoundingBox GetBoundingBox(this IEnumerable<CadGraphicObject> graphicObjects)
		{
			var boxes = graphicObjects.Select(o => o.GetBoundingBox()).Where(b => b != null).ToArray();
			return boxes.Length == 0 ? null : BoundingBox.Of(boxes.SelectMany(b => new[] { b.Min, b.Max }).ToArray());
		}
	}
}

namespace Talrovel.Core.CadApi
{
	public partial class CadObjectCollection
	{
		/// <summary>The object with the handle (given as text).</summary>
		public GraphicPrimitives.CadGraphicObject GetCadObject(string handle) => GetCadObject(new CadHandle(handle));
	}
}
