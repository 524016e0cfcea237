// Stand-in for the CAD interface Talrovel.Core.CadApi: what the old labelling (001, 009) calls: block definitions of a
// drawing, text styles, formats with line weights, line/box geometry of label fields and their leaders.
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace Talrovel.Core.CadApi
{
	public partial interface IDrawing
	{
		CadBlocks Blocks { get; }
	}

	public partial class CadDrawing
	{
		public CadBlocks Blocks { get; } = new CadBlocks();
	}

	public partial class CadLayer
	{
		public CadFormat.CadFormat Format { get; set; }
	}
}

namespace Talrovel.Core.CadApi.CadFormat
{
	public enum CadLineWeights
	{
		ByLayer = -1,
		LW_20 = 20,
		LW_100 = 100
	}

	public partial class CadFormat
	{
		public CadFormat(CadColor color, string lineType, CadLineWeights lineWeight) : this(color)
		{
			LineType = lineType;
			LineWeight = lineWeight;
		}

		public string LineType { get; }
		public CadLineWeights LineWeight { get; } = CadLineWeights.ByLayer;
	}

	/// <summary>A text style: id, font, height.</summary>
	public partial class CadTextStyle
	{
		public CadTextStyle(string styleId, string fontName)
		{
			StyleID = styleId;
			FontName = fontName;
		}

		public string StyleID { get; }
		public string FontName { get; }
		public double Height { get; set; }
	}
}

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	public partial class CadLine
	{
		public CadFormat.CadFormat Format { get; set; }

		public bool IsPointOn(Point3d point) => LineSegment3d.IsOn(point, Tolerance.Global);
	}

	public partial class CadText
	{
		public CadFormat.CadFormat Format { get; set; }
		public CadTextStyle Style { get; set; }
		public double Rotation { get; set; }
	}

	public partial class CadBlockReference
	{
		public CadBlockReference(CadBlock block, Point3d position) : this(block, position, 1)
		{
		}

		public double RotationZ => Rotation;
	}

	public abstract partial class CadGraphicObject
	{
		public Point3d CenterPoint => GetBoundingBox().CenterPoint;
	}

	public partial class BoundingBox
	{
		public static BoundingBox operator +(BoundingBox box, Vector3d offset) => new BoundingBox(box.Min + offset, box.Max + offset);

		public Point3d GetNearestPointTo(Point3d point)
			=> new Point3d(System.Math.Min(Max.X, System.Math.Max(Min.X, point.X)), System.Math.Min(Max.Y, System.Math.Max(Min.Y, point.Y)), Min.Z);

		/// <summary>The middle of the left or right edge nearest the point (null for an empty box).</summary>
		public Point3d? GetNearestVerticalConnectionPoint(Point3d point)
		{
			if (Width <= 0 && Height <= 0) return null;
			var y = CenterPoint.Y;
			var links = new Point3d(Min.X, y, 0);
			var rechts = new Point3d(Max.X, y, 0);
			return point.DistanceTo(links) <= point.DistanceTo(rechts) ? links : rechts;
		}
	}

}

namespace Talrovel.Core.CadApi.TeighaExtensions
{
	using System;

	public static partial class TeighaExtensions
	{
		public static bool IsEqual(this Point3d point, Point3d other) => point.IsEqualTo(other, new Tolerance(1e-6, 1e-6));

		public static double RadToDeg(this double radians) => radians * 180.0 / Math.PI;

		/// <summary>The point of the segment closest to the point.</summary>
		public static Point3d GetClosestPointTo_(this LineSegment3d segment, Point3d point)
		{
			var richtung = segment.EndPoint - segment.StartPoint;
			var länge = richtung.Length;
			if (länge == 0) return segment.StartPoint;
			var t = Math.Max(0, Math.Min(länge, (point - segment.StartPoint).DotProduct(richtung / länge)));
			return segment.StartPoint + richtung / länge * t;
		}
	}
}

namespace Talrovel.Core.CadApi.Repositories
{
	internal static class BeschriftungAltNamespaceAnchor
	{
	}
}
