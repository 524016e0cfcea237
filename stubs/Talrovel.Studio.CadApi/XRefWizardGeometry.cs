// Stand-in for the CAD interface Talrovel.Core.CadApi: the conversions between VectorDraw and Teigha geometry the XRef
// wizard (053) uses.
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;
using VectorDraw.Geometry;

namespace Talrovel.Core.CadApi.TeighaExtensions
{
	public static partial class XRefWizardGeometryExtensions
	{
		public static BoundingBox AsCadBoundingBox(this Box box) => new BoundingBox(box.Min.AsTeighaPoint(), box.Max.AsTeighaPoint());

		public static Point3d AsTeighaPoint(this gPoint point) => new Point3d(point.x, point.y, point.z);

		public static gPoint AsVdrawPoint(this Point3d point) => new gPoint(point.X, point.Y, point.Z);
	}
}
