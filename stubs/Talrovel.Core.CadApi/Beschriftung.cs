// Stand-in for the CAD interface Talrovel.Core.CadApi: what the labelling shared parts (007, 008) and the hydraulic
// views (040, 041) call: blocks, hatches, formats, box geometry, the application data store.
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi.CadFormat;
using Teigha.Geometry;

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	/// <summary>A block definition: a named group of graphic objects.</summary>
	public partial class CadBlock
	{
		public string Name { get; set; }

		public List<CadGraphicObject> GraphicObjects { get; } = new List<CadGraphicObject>();

		public void Add(CadGraphicObject graphicObject) => GraphicObjects.Add(graphicObject);
	}

	/// <summary>The blocks of a drawing, by name.</summary>
	public partial class CadBlocks
	{
		private readonly List<CadBlock> _blocks = new List<CadBlock>();

		public CadBlock this[string name] => _blocks.FirstOrDefault(b => b.Name == name);

		public void Add(CadBlock block) => _blocks.Add(block);

		public void Remove(CadBlock block) => _blocks.Remove(block);
	}

	public partial class CadBlockReference
	{
		public CadBlockReference()
		{
		}

		public CadBlockReference(CadBlock block, Point3d position, double scale)
		{
			ReferencedBlock = block;
			BlockName = block?.Name;
			Position = position;
			Scale = scale;
		}

		public CadBlock ReferencedBlock { get; set; }

		public double Scale { get; set; } = 1;

		public Matrix3d Matrix => Matrix3d.Identity;
	}

	public partial class CadText
	{
		public CadText()
		{
		}

		public CadText(string text, Point3d position, double height)
		{
			Text = text;
			Position = position;
			Height = height;
		}
	}

	/// <summary>A closed polyline (the stand-in's polyline under the name the labelling code uses).</summary>
	public partial class CadPolyLine : CadPolyline
	{
		public BoundingBox GetTransformedBoundingBox(Matrix3d matrix) => GetBoundingBox();
	}

	/// <summary>A filled area.</summary>
	public partial class CadHatch : CadPolyline
	{
		public CadHatch(IEnumerable<Point3d> points)
		{
			Points.AddRange(points);
		}

		public string HatchPattern { get; set; }
		public double HatchScale { get; set; }
		public CadFormat.CadFormat Format { get; set; }
	}

	public partial class BoundingBox
	{
		public BoundingBox(double width, double height) : this(Point3d.Origin, new Point3d(width, height, 0))
		{
		}

		public double Width => Max.X - Min.X;
		public double Height => Max.Y - Min.Y;
		public Point3d BottomLeft => Min;
		public Point3d TopRight => Max;
		public Point3d CenterPoint => new Point3d((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2, (Min.Z + Max.Z) / 2);

		public BoundingBox GetInflatedBoundingBox(double factor)
		{
			var c = CenterPoint;
			var dx = Width * factor / 2;
			var dy = Height * factor / 2;
			return new BoundingBox(new Point3d(c.X - dx, c.Y - dy, Min.Z), new Point3d(c.X + dx, c.Y + dy, Max.Z));
		}

		public CadPolyLine AsPolyLine()
		{
			var polyLine = new CadPolyLine();
			polyLine.Points.AddRange(new[] { Min, new Point3d(Max.X, Min.Y, 0), Max, new Point3d(Min.X, Max.Y, 0), Min });
			return polyLine;
		}
	}
}

namespace Talrovel.Core.CadApi.CadFormat
{
	/// <summary>The format (colour) of a graphic object.</summary>
	public partial class CadFormat
	{
		public CadFormat(CadColor color)
		{
			Color = color;
		}

		public CadColor Color { get; }
	}

	public partial struct CadColor
	{
		public CadColor(System.Drawing.Color color) : this(256)
		{
			Rgb = color;
		}

		public System.Drawing.Color? Rgb { get; }
	}
}

namespace Talrovel.Core.CadApi.MathE
{
	internal static class BeschriftungNamespaceAnchor
	{
	}
}

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	/// <summary>A layer as the perspectives switch it.</summary>
	public partial interface ICadLayer
	{
		string LayerId { get; }
		bool IsVisible { get; set; }
		bool IsFrozen { get; set; }
		bool IsLocked { get; set; }
	}
}

namespace Talrovel.Core.CadApi
{
	public partial class CadLayer : GraphicPrimitives.ICadLayer
	{
		public bool IsVisible { get => Visible; set => Visible = value; }
		public bool IsFrozen { get; set; }
		public bool IsLocked { get => Locked; set => Locked = value; }
	}
}

namespace Talrovel.Core.CadApi.DataExtraction { internal static class HydraulicViewsNamespaceAnchor { } }

namespace Talrovel.Core.CadApi
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public static partial class EnumerableExtensions
	{
		/// <summary>Whether an element satisfies the predicate.</summary>
		public static bool Exists<T>(this IEnumerable<T> source, Func<T, bool> predicate) => source.Any(predicate);
	}
}

namespace Talrovel.Core.CadApi
{
	using System.Collections.Generic;

	public partial class CadObjectCollection
	{
		/// <summary>Erases the objects with the handles (unknown handles are skipped).</summary>
		public void Erase(IEnumerable<CadHandle> handles)
		{
			foreach (var handle in handles)
			{
				var graphicObject = TryGetCadObject(handle);
				if (graphicObject != null) Erase(graphicObject);
			}
		}
	}
}

namespace Talrovel.Core.CadApi.TeighaExtensions
{
	public static partial class TeighaExtensions
	{
		public static Teigha.Geometry.Point3d AsPoint3d(this System.Windows.Media.Media3D.Point3D point) => new Teigha.Geometry.Point3d(point.X, point.Y, point.Z);
	}
}
