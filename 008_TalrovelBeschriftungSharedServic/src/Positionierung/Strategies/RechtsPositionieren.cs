/*
 * Strategy that prefers the label right of the part. The label's left edge sits on the part's
 * right edge and is centred vertically.
 */
using Talrovel.Core.EntityModel.Beschriftung;

namespace Talrovel.Beschriftung.Shared.Services.Positionierung.Strategies;

/// <summary>
/// Beschriftung rechts, minimiert die Anzahl verdeckter Pixel.
/// </summary>
public class RechtsPositionieren : PositionierungsStrategie
{
    public RechtsPositionieren()
        : base(BeschriftungsPosition.Rechts, "Rechts")
    {
    }

    public override void GetPreferredPosition()
    {
        // Example: the part ends at X 20 with centre Y 5, and the label is 2 high. The preferred
        // corner is then (20, 4).
        PreferredPosition = new Teigha.Geometry.Point3d(
            BauteilBoundingBox.TopRight.X,
            BauteilBoundingBox.CenterPoint.Y - ZuPositionierendeBox.Height / 2,
            0);
    }
}
