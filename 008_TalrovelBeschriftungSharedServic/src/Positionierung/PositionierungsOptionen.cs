using System;
using Talrovel.Core.EntityModel.Beschriftung;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.Shared.Services.Positionierung;

/// <summary>
/// Options of a placement strategy: how far around the component is searched and how covered pixels
/// and the distance from the preferred position are weighed.
/// </summary>
[Serializable]
public class PositionierungsOptionen
{
    private const double DefaultSearchDistance = 1.5;

    public SearchDistance SearchDistance { get; set; } = new()
    {
        Left = DefaultSearchDistance,
        Buttom = DefaultSearchDistance,
        Right = DefaultSearchDistance,
        Top = DefaultSearchDistance
    };

    /// <summary>Kosten je verdecktem Pixel.</summary>
    public double KostenJeVerdecktemPixel { get; set; } = 1.0;

    /// <summary>Kosten je Zeichnungseinheit Abstand zur bevorzugten Position.</summary>
    public double KostenJeAbstand { get; set; } = 10.0;

    public double BerechneKosten(Point3d preferredPosition, Point3d position, int anzahlVerdeckterPixel)
    {
        return anzahlVerdeckterPixel * KostenJeVerdecktemPixel + preferredPosition.DistanceTo(position) * KostenJeAbstand;
    }
}
