// Stand-in for Teigha's geometry (Teigha.Geometry): what the old labelling (001) calls on points, vectors and
// line segments (small working replacement; the stand-in's segments are values, so swapping ends changes nothing).
using System;

namespace Teigha.Geometry
{
	public partial struct Point3d
	{
		public Point3d TransformBy(Matrix3d matrix) => this;
	}

	public partial struct Vector3d
	{
		public Vector3d(double[] values) : this(values[0], values[1], values[2])
		{
		}

		public double[] ToArray() => new[] { X, Y, Z };

		/// <summary>The angle to the other vector in radians (0..pi).</summary>
		public double GetAngleTo(Vector3d other)
		{
			var l = Length * other.Length;
			return l == 0 ? 0 : Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(other) / l)));
		}
	}

	public partial class LineSegment3d
	{
		public Vector3d Direction => (EndPoint - StartPoint).GetNormal();

		public void SwapStartEndpoint()
		{
		}
	}
}
