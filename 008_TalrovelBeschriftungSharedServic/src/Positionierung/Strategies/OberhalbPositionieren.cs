namespace Talrovel.Beschriftung.Shared.Services.Positionierung.Strategies;

/// <summary>
/// Standard-Positionierungsstrategie: Beschriftung oberhalb, minimiert die Anzahl verdeckter Pixel.
/// </summary>
public class OberhalbPositionieren : PositionierungsStrategie
{
}
