/*
 * Strategy that prefers the label below the part. The label's top edge touches the part's bottom
 * edge and is centred horizontally.
 */
using Talrovel.Core.EntityModel.Beschriftung;

namespace Talrovel.Beschriftung.Shared.Services.Positionierung.Strategies;

/// <summary>
/// Beschriftung unterhalb, minimiert die Anzahl verdeckter Pixel.
/// </summary>
public class UnterhalbPositionieren : PositionierungsStrategie
{
    public UnterhalbPositionieren()
        : base(BeschriftungsPosition.Unterhalb, "Unterhalb")
    {
    }

    public override void GetPreferredPosition()
    {
        // Example: part centre X 10 and bottom Y 3, with a 4 by 2 label. The preferred corner is
        // then (8, 1).
        PreferredPosition = new Teigha.Geometry.Point3d(
            BauteilBoundingBox.CenterPoint.X - ZuPositionierendeBox.Width / 2,
            BauteilBoundingBox.BottomLeft.Y - ZuPositionierendeBox.Height,
            0);
    }
}
