/*
 * Strategy that prefers the label left of the part. Its preferred point joins the label's right
 * edge to the part's left edge, centred vertically.
 */
using Talrovel.Core.EntityModel.Beschriftung;

namespace Talrovel.Beschriftung.Shared.Services.Positionierung.Strategies;

/// <summary>
/// Beschriftung links, minimiert die Anzahl verdeckter Pixel.
/// </summary>
public class LinksPositionieren : PositionierungsStrategie
{
    public LinksPositionieren()
        : base(BeschriftungsPosition.Links, "Links")
    {
    }

    public override void GetPreferredPosition()
    {
        // Example: the part starts at X 10 with centre Y 5, and the label is 4 by 2. The preferred
        // corner is then (6, 4).
        PreferredPosition = new Teigha.Geometry.Point3d(
            BauteilBoundingBox.BottomLeft.X - ZuPositionierendeBox.Width,
            BauteilBoundingBox.CenterPoint.Y - ZuPositionierendeBox.Height / 2,
            0);
    }
}
