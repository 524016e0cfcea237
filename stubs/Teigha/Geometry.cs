// Stand-in for the CAD kernel Teigha (Teigha.Geometry): plain 3D points and vectors with the arithmetic the CAD
// parts call.
using System;
using System.Globalization;

namespace Teigha.Geometry
{
	public partial struct Point3d : IEquatable<Point3d>
	{
		public Point3d(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public double X { get; }
		public double Y { get; }
		public double Z { get; }

		public static Point3d Origin => new Point3d(0, 0, 0);

		public double DistanceTo(Point3d other) => (other - this).Length;

		public Vector3d GetAsVector() => new Vector3d(X, Y, Z);

		public bool IsEqualTo(Point3d other) => IsEqualTo(other, Tolerance.Global);

		public bool IsEqualTo(Point3d other, Tolerance tolerance) => DistanceTo(other) <= tolerance.EqualPoint;

		public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		public static Point3d operator -(Point3d a, Vector3d b) => new Point3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		public static Point3d operator +(Point3d a, Vector3d b) => new Point3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		public static Point3d operator *(double f, Point3d p) => new Point3d(p.X * f, p.Y * f, p.Z * f);
		public static Point3d operator *(Point3d p, double f) => f * p;
		/// <summary>
		/// Both == and Equals compare coordinates exactly in this stub, whereas the CAD library's
		/// == counts points within the global tolerance as equal, as IsEqualTo does.
		/// </summary>
		public static bool operator ==(Point3d a, Point3d b) => a.Equals(b);
		public static bool operator !=(Point3d a, Point3d b) => !a.Equals(b);

		public bool Equals(Point3d other) => X == other.X && Y == other.Y && Z == other.Z;
		public override bool Equals(object obj) => obj is Point3d p && Equals(p);
		public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
	}

	public partial struct Vector3d : IEquatable<Vector3d>
	{
		public Vector3d(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public double X { get; }
		public double Y { get; }
		public double Z { get; }

		public static Vector3d XAxis => new Vector3d(1, 0, 0);
		public static Vector3d YAxis => new Vector3d(0, 1, 0);
		public static Vector3d ZAxis => new Vector3d(0, 0, 1);

		public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

		public Vector3d GetNormal() => Length == 0 ? this : this / Length;

		public double DotProduct(Vector3d other) => X * other.X + Y * other.Y + Z * other.Z;

		public Vector3d CrossProduct(Vector3d o) => new Vector3d(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X);

		public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
		public static Vector3d operator -(Vector3d a) => new Vector3d(-a.X, -a.Y, -a.Z);
		public static Vector3d operator *(Vector3d a, double f) => new Vector3d(a.X * f, a.Y * f, a.Z * f);
		public static Vector3d operator *(double f, Vector3d a) => a * f;
		public static Vector3d operator /(Vector3d a, double f) => new Vector3d(a.X / f, a.Y / f, a.Z / f);
		public static bool operator ==(Vector3d a, Vector3d b) => a.Equals(b);
		public static bool operator !=(Vector3d a, Vector3d b) => !a.Equals(b);

		public bool Equals(Vector3d other) => X == other.X && Y == other.Y && Z == other.Z;
		public override bool Equals(object obj) => obj is Vector3d v && Equals(v);
		public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
	}

	public partial class Tolerance
	{
		public Tolerance(double equalVector, double equalPoint)
		{
			EqualVector = equalVector;
			EqualPoint = equalPoint;
		}

		public double EqualVector { get; }
		public double EqualPoint { get; }

		public static Tolerance Global { get; set; } = new Tolerance(1e-10, 1e-10);
	}
}
