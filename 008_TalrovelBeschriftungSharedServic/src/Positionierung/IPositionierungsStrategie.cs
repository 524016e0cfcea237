/*
 * Strategy contract: named candidate points, each scored by cost from its count of covered pixels.
 */
using System.Collections.Generic;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Beschriftung;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.Shared.Services.Positionierung;

public interface IPositionierungsStrategie
{
    IEnumerable<Point3d> GetZuPrüfendePositionen();

    double KostenFunction(Point3d position, int anzahlVerdeckterPixel);

    BeschriftungsPosition Name { get; set; }
}
