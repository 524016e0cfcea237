// Stand-in for the Teigha geometry library: vector arithmetic the labelling UI (009) calls.
namespace Teigha.Geometry
{
	public partial struct Vector3d
	{
		public Vector3d Subtract(Vector3d vector) => this - vector;
	}
}
