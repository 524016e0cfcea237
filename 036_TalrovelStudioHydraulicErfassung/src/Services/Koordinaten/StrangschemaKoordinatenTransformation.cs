/*
 * Maps between schematic drawing and model by swapping Y and Z; the swap is its own inverse, so
 * both directions use it.
 */
using Talrovel.Core.CadApi.TeighaExtensions;
using Teigha.Geometry;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.Koordinaten
{
  public class StrangschemaKoordinatenTransformation : IZeichnungsKoordinatenTransformation
  {
    public Point3d To3dModel(Point3d drawingPoint)
    {
      return drawingPoint.SwapYZ();
    }

    public Point3d ToDrawing(Point3d modelPoint)
    {
      return modelPoint.SwapYZ();
    }
  }
}
