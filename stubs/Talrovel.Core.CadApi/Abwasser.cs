// Stand-in for the CAD interface Talrovel.Core.CadApi: what the waste-water bypass-vent generator (023) calls on
// lines and the object collection (a line from two points, horizontal test, moving, its segment; adding and updating
// with redraw), the point comparer and the drawing/model point conversions.
using System;
using System.Collections.Generic;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace Talrovel.Core.CadApi.GraphicPrimitives
{
	public partial class CadLine
	{
		public CadLine()
		{
		}

		public CadLine(Point3d startPoint, Point3d endPoint)
		{
			StartPoint = startPoint;
			EndPoint = endPoint;
		}

		public bool IsHorizontal => Math.Abs(StartPoint.Y - EndPoint.Y) < 1e-6;

		public LineSegment3d LineSegment3d => new LineSegment3d(StartPoint, EndPoint);

		public void Move(Vector3d translation)
		{
			StartPoint += translation;
			EndPoint += translation;
		}
	}
}

namespace Talrovel.Core.CadApi
{
	public partial class CadObjectCollection
	{
		/// <summary>Adds the object (the flag asks for a redraw: none here).</summary>
		public T Add<T>(T graphicObject, bool redraw) where T : CadGraphicObject => Add(graphicObject);

		/// <summary>Tells the drawing that the object has changed (the flag asks for a redraw: none here).</summary>
		public void Update(CadGraphicObject graphicObject, bool redraw) => Update(graphicObject);

		public CadGraphicObject TryGetCadObject(string handle) => TryGetCadObject(new CadHandle(handle));
	}
}

namespace Talrovel.Core.CadApi.TeighaExtensions
{
	/// <summary>Points within 1 mm count as equal.</summary>
	public partial class Point3dComparer : IEqualityComparer<Point3d>
	{
		private const double Toleranz = 0.001;

		public bool Equals(Point3d a, Point3d b) => a.DistanceTo(b) < Toleranz;

		public int GetHashCode(Point3d point) => 0;
	}

	public static partial class TeighaExtensions
	{
		/// <summary>The model point (height in Z) as a drawing point of a riser scheme (height in Y).</summary>
		public static Point3d AsSwitchYZPoint3d(this System.Windows.Media.Media3D.Point3D point) => new Point3d(point.X, point.Z, point.Y);
	}
}
