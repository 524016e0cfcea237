/*
 * Plain data holder that pairs a drawing's extents with its insertion base point and a unit scale
 * factor.
 */
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace Talrovel.Studio.CadApi.XRefWizard
{
    internal class BoundingBoxWithBasePoint
    {
        #region Properties

        public BoundingBox BoundingBox { get; set; }
        public Point3d InsertionBasePoint { get; set; }
        public double MeterPerMeasuringUnit { get; set; }

        #endregion
    }
}
