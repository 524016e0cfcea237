/*
 * Geometry helpers for fittings: they find a fitting's centre point from its connection positions
 * and axis normals, and measure how far each connection lies from that centre. Domain points and
 * vectors are copied into Teigha types, and centres are found by intersecting Teigha lines and
 * planes. The distance methods take a centre computed beforehand by TryGetZentrum. Each connection
 * must be a GeometrieAnschlussDatenAdapterBase, and a missing position, normal or centre gives
 * null rather than an exception.
 */
using Teigha.Geometry;
using Talrovel.Common.Domaintypes.Geometrie;
using Point3d = Teigha.Geometry.Point3d;
using Vector3d = Teigha.Geometry.Vector3d;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Services.Berechnungen
{
    public class AbstandsBerechnungsService
    {
        /// <summary>
        /// Sums the centre distances of both connections. A null connection adds nothing, but a
        /// connection with missing geometry or a null centre makes the whole sum null, because
        /// nullable addition yields null.
        /// </summary>
        public static Länge? TryGetAbstand(RohreFormstücke.IGeometrieAnschlussDaten anschluss1, RohreFormstücke.IGeometrieAnschlussDaten anschluss2,
            Point3d? zentrum)
        {
            Länge? abstand = null;
            if (anschluss1 != null)
            {
                abstand = TryGetAbstand(anschluss1, zentrum);
            }

            if (anschluss2 != null)
            {
                if (anschluss1 == null)
                {
                    // Start from zero so the second distance is not added to null.
                    abstand = Länge.Zero;
                }

                abstand = abstand + TryGetAbstand(anschluss2, zentrum);
            }

            return abstand;
        }

        public static Point3d? TryGetZentrum(RohreFormstücke.IGeometrieAnschlussDaten anschlussDaten1Durchgang, RohreFormstücke.IGeometrieAnschlussDaten anschlussDaten2Durchgang,
            RohreFormstücke.IGeometrieAnschlussDaten anschlussDatenAbzweig)
        {
            // The explicit casts throw for any other implementation of the interface; a null stays
            // null and is caught by the checks below.
            var a1 = (Anschlüsse.GeometrieAnschlussDatenAdapterBase)anschlussDaten1Durchgang;
            var a2 = (Anschlüsse.GeometrieAnschlussDatenAdapterBase)anschlussDaten2Durchgang;
            var a3 = (Anschlüsse.GeometrieAnschlussDatenAdapterBase)anschlussDatenAbzweig;

            if (a1?.PositionInMeter == null || a2?.PositionInMeter == null)
            {
                return null;
            }

            if (a3?.PositionInMeter == null || a3.Normale == null)
            {
                return null;
            }

            Teigha.Geometry.Point3d point = Point3dExtensions.ConvertToTeighaPoint(a1.PositionInMeter.Value);
            Teigha.Geometry.Point3d point2 = Point3dExtensions.ConvertToTeighaPoint(a2.PositionInMeter.Value);
            Teigha.Geometry.Point3d point3 = Point3dExtensions.ConvertToTeighaPoint(a3.PositionInMeter.Value);

            // Tee centre: the branch position is projected onto the through line, a plane through
            // that foot point facing the branch is built, and the branch axis is intersected with
            // it; the first intersection point is returned.
            var line = new Line3d(point, point2);
            var l = line.GetClosestPointTo(point3).Point;

            var v = (point3 - l).GetNormal();
            var plane = new Plane(l, v);

            var line3d = new Line3d(point3, Point3dExtensions.ConvertToTeighaVector(a3.Normale.Value));

            return plane.IntersectWith(line3d)[0];
        }

        public static Point3d? TryGetZentrum(RohreFormstücke.IGeometrieAnschlussDaten anschlussDaten1, RohreFormstücke.IGeometrieAnschlussDaten anschlussDaten2)
        {
            var a1 = (Anschlüsse.GeometrieAnschlussDatenAdapterBase)anschlussDaten1;
            var a2 = (Anschlüsse.GeometrieAnschlussDatenAdapterBase)anschlussDaten2;

            if (a1?.PositionInMeter == null || a1.Normale == null)
            {
                return null;
            }

            if (a2?.PositionInMeter == null || a2.Normale == null)
            {
                return null;
            }

            Vector3d v1 = Point3dExtensions.ConvertToTeighaVector(a1.Normale.Value);
            Vector3d v2 = Point3dExtensions.ConvertToTeighaVector(a2.Normale.Value);

            Teigha.Geometry.Point3d point3 = Point3dExtensions.ConvertToTeighaPoint(a1.PositionInMeter.Value);
            Teigha.Geometry.Point3d point4 = Point3dExtensions.ConvertToTeighaPoint(a2.PositionInMeter.Value);

            // Parallel normals, as on a straight piece, give the midpoint between the two
            // positions.
            if (v1.IsParallelTo(v2))
            {
                return point3 + ((point4 - point3) / 2);
            }

            // Example for an elbow: a1 at (1,0,0) with normal (1,0,0), a2 at (0,1,0) with normal
            // (0,1,0). The foot of a2 on a1's axis is the origin, the plane is y = 0, and a2's
            // axis meets that plane at the origin, which is the centre.
            var line = new Line3d(point3, v1);

            var l = line.GetClosestPointTo(point4).Point;

            var v = (point4 - l).GetNormal();
            var plane = new Plane(l, v);

            var line3d = new Line3d(point4, v2);

            Teigha.Geometry.Point3d r = plane.IntersectWith(line3d)[0];

            return r;
        }

        private static Länge? TryGetAbstand(RohreFormstücke.IGeometrieAnschlussDaten anschlussDaten, Point3d? zentrum)
        {
            var adapter = (Anschlüsse.GeometrieAnschlussDatenAdapterBase)anschlussDaten;
            if (adapter?.PositionInMeter == null || adapter.Normale == null)
            {
                return null;
            }

            if (!zentrum.HasValue)
            {
                return null;
            }

            Teigha.Geometry.Vector3d vector = Point3dExtensions.ConvertToTeighaVector(adapter.Normale.Value);
            Teigha.Geometry.Point3d point = Point3dExtensions.ConvertToTeighaPoint(adapter.PositionInMeter.Value);

            // This is the foot of the perpendicular from the port onto the plane through the
            // centre, normal to the port's axis, so the length is the port's offset from the
            // centre along its own axis.
            Teigha.Geometry.Point3d closestPointTo = ClosestPointTo(new Plane(zentrum.Value, vector), point);

            var abstand = Länge.FromMeter((point - closestPointTo).Length);
            // Example: with the centre at the origin, a port at (0.1,0,0), a normal along x and an
            // insertion depth of 0.02 m, the result is 0.08 m.
            abstand = GetUmEinschubtiefeKorrigiertenAbstand(anschlussDaten, abstand);
            return abstand;
        }

        private static Point3d ClosestPointTo(Teigha.Geometry.Plane plane, Teigha.Geometry.Point3d point)
        {
            // A line through the point along the plane normal meets the plane at the perpendicular
            // foot; the first returned point is taken.
            Point3d p3d = plane.ClosestPointToLinearEntity(new Teigha.Geometry.Line3d(point, plane.Normal))[0];

            return p3d;
        }

        private static Länge GetUmEinschubtiefeKorrigiertenAbstand(RohreFormstücke.IGeometrieAnschlussDaten anschluss, Länge abstand)
        {
            if (anschluss.Einschubtiefe.HasValue)
            {
                abstand -= anschluss.Einschubtiefe.Value;
            }

            return abstand;

        }

        private static class Point3dExtensions
        {
            /// <summary>
            /// Component-wise copies between the domain and Teigha types, with no unit conversion.
            /// </summary>
            public static Teigha.Geometry.Point3d ConvertToTeighaPoint(Talrovel.Common.Domaintypes.Geometrie.Point3d point)
            {
                return new Teigha.Geometry.Point3d(point.X, point.Y, point.Z);
            }

            public static Teigha.Geometry.Vector3d ConvertToTeighaVector(Talrovel.Common.Domaintypes.Geometrie.Vector3d vector)
            {
                return new Teigha.Geometry.Vector3d(vector.X, vector.Y, vector.Z);
            }
        }
    }
}
