// Stand-in for Teigha's geometry library (outside code): the bounded line segment and its point test, as the
// waste-water bypass-vent generator (023) uses them (small working replacement).
using System;

namespace Teigha.Geometry
{
	public abstract partial class Curve3d
	{
		public abstract bool IsOn(Point3d point, Tolerance tolerance);
	}

	/// <summary>The segment between two points.</summary>
	public partial class LineSegment3d : Curve3d
	{
		public LineSegment3d(Point3d startPoint, Point3d endPoint)
		{
			StartPoint = startPoint;
			EndPoint = endPoint;
		}

		public Point3d StartPoint { get; }

		public Point3d EndPoint { get; }

		/// <summary>Whether the point lies on the segment (within the tolerance's point distance).</summary>
		public override bool IsOn(Point3d point, Tolerance tolerance)
		{
			var richtung = EndPoint - StartPoint;
			var länge = richtung.Length;
			if (länge == 0) return point.DistanceTo(StartPoint) <= tolerance.EqualPoint;
			var t = Math.Max(0, Math.Min(länge, (point - StartPoint).DotProduct(richtung / länge)));
			return point.DistanceTo(StartPoint + richtung / länge * t) <= tolerance.EqualPoint;
		}
	}
}
