namespace Talrovel.Beschriftung.Shared.Services.Positionierung.Strategies;

/// <summary>
/// Standard-Positionierungsstrategie: Beschriftung oberhalb, minimiert die Anzahl verdeckter Pixel.
/// </summary>
public class OberhalbPositionieren : PositionierungsStrategie
{
    public override void GetPreferredPosition()
    {
        PreferredPosition = new Teigha.Geometry.Point3d(
            BauteilBoundingBox.CenterPoint.X - ZuPositionierendeBox.Width / 2,
            BauteilBoundingBox.TopRight.Y,
            0);
    }
}
