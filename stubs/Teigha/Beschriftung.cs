// Stand-in for Teigha's geometry (Teigha.Geometry): the transformation matrix the labelling parts name.
namespace Teigha.Geometry
{
	public partial struct Matrix3d
	{
		public static Matrix3d Identity => new Matrix3d();
	}
}

namespace Teigha.Geometry
{
	public partial struct Point3d
	{
		public Point3d Add(Vector3d vector) => this + vector;
	}
}
