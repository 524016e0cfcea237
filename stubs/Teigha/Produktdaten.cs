// Stand-in for Teigha's geometry library (outside code): lines and planes in space as the fitting distance
// calculation of the product data (020 AbstandsBerechnungsService) uses them (small working replacement).
using System;

namespace Teigha.Geometry
{
	public partial struct Vector3d
	{
		public bool IsParallelTo(Vector3d other) => CrossProduct(other).Length <= Tolerance.Global.EqualVector * Math.Max(1, Length * other.Length);
	}

	/// <summary>An unbounded line through a point, given by a second point or by its direction.</summary>
	public partial class Line3d
	{
		public Line3d(Point3d point1, Point3d point2) : this(point1, point2 - point1) { }

		public Line3d(Point3d point, Vector3d direction)
		{
			PointOnLine = point;
			Direction = direction;
		}

		public Point3d PointOnLine { get; }

		public Vector3d Direction { get; }

		public PointOnCurve3d GetClosestPointTo(Point3d point)
		{
			var d = Direction.GetNormal();
			return new PointOnCurve3d(PointOnLine + d * (point - PointOnLine).DotProduct(d));
		}
	}

	public partial class PointOnCurve3d
	{
		public PointOnCurve3d(Point3d point) { Point = point; }

		public Point3d Point { get; }
	}

	/// <summary>A plane through a point with a normal.</summary>
	public partial class Plane
	{
		public Plane(Point3d origin, Vector3d normal)
		{
			PointOnPlane = origin;
			Normal = normal.GetNormal();
		}

		public Point3d PointOnPlane { get; }

		public Vector3d Normal { get; }

		/// <summary>The point where the line meets the plane; none when the line runs parallel to it.</summary>
		public Point3d[] IntersectWith(Line3d line)
		{
			var nenner = Normal.DotProduct(line.Direction);
			if (Math.Abs(nenner) <= Tolerance.Global.EqualVector) return new Point3d[0];
			var t = Normal.DotProduct(PointOnPlane - line.PointOnLine) / nenner;
			return new[] { line.PointOnLine + line.Direction * t };
		}

		/// <summary>The closest points of plane and line: on the plane, then on the line.</summary>
		public Point3d[] ClosestPointToLinearEntity(Line3d line)
		{
			var schnitt = IntersectWith(line);
			if (schnitt.Length > 0) return new[] { schnitt[0], schnitt[0] };
			var p = line.PointOnLine;
			return new[] { p - Normal * Normal.DotProduct(p - PointOnPlane), p };
		}
	}
}
