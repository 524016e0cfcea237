using Teigha.Geometry;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.Koordinaten
{
    /// <summary>
    /// Provides functions usable for transforming points from the drawing coordianate system
    /// to the 3d model coordinate system.
    /// A point representing the (0|0) origin in a drawing has specific coordinates in the 3d model space.
    /// The other point are coordinates relative to that point.
    /// </summary>
    public interface IZeichnungsKoordinatenTransformation
    {
        /// <returns>Returns a transformed point from the drawing to the 3d model space.</returns>
        Point3d To3dModel(Point3d drawingPoint);

        /// <returns>Returns a transformed point from the model to the 2d drawing space.</returns>
        Point3d ToDrawing(Point3d modelPoint);
    }
}
