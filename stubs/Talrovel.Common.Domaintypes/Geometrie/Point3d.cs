// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): a point and a direction in space
// (metres), as the connection data of fittings carry them.
namespace Talrovel.Common.Domaintypes.Geometrie
{
	public partial struct Point3d
	{
		public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }

		public double X { get; }
		public double Y { get; }
		public double Z { get; }
	}

	public partial struct Vector3d
	{
		public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }

		public double X { get; }
		public double Y { get; }
		public double Z { get; }
	}
}

namespace Talrovel.Common.Domaintypes.Geometrie.Kennlinien { internal static class NamespaceAnker { } }
