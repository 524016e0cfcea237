/*
 * Finds a free spot for a label by scoring candidate bottom-left corners against a cached set of
 * occupied pixels. The overloads narrow down to the one that takes a list of positions. A search
 * region becomes a grid of positions. A strategy supplies positions, a preferred point and a cost
 * function. A strategy id is first resolved to a prepared strategy. The pixel set is built from
 * the bounding boxes of all objects in the loaded drawing on first use. LoadCadDocument and Redraw
 * discard it, so the next search rasterises again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Beschriftung.Shared.Services.Positionierung.Strategies;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.Shared.Services.Positionierung;

/// <summary>
/// Places a label where it covers the fewest drawn pixels: the drawing's objects are rasterised into
/// a pixel grid and every candidate position is scored by the cost function from its covered pixels.
/// </summary>
public class BitmapPositionierungsService : IPositionierungsService
{
    /// <summary>Kantenlänge eines Pixels in Zeichnungseinheiten.</summary>
    private const double PixelGröße = 0.05;

    /// <summary>
    /// Lower limit for the grid step. If the search region is no wider or taller than the label,
    /// the computed step would be zero or negative and the loops would never advance.
    /// </summary>
    private const double MinSchrittweite = 0.05;

    private IDrawing _cadDocument;

    /// <summary>
    /// Cache of occupied pixel coordinates. Null means it has not been built yet, and the
    /// BelegtePixel property fills it on demand.
    /// </summary>
    private HashSet<(long X, long Y)> _belegtePixel;

    public bool ShowDebugData { get; set; }

    public void LoadCadDocument(IDrawing cadDocument)
    {
        _cadDocument = cadDocument;
        // A new drawing makes the old pixels invalid, so the cache is cleared rather than rebuilt
        // here.
        _belegtePixel = null;
    }

    public Point3d? ErmittleOptimalePosition(
        BoundingBox zuPositionierendeBox,
        BoundingBox searchRegion,
        Point3d? preferredPosition = null,
        Func<Point3d, int, double> kostenFunction = null)
    {
        var positionen = new List<Point3d>();
        // Splits the free range into 30 steps, which gives about 31 positions per axis. Example:
        // region width 10 and label width 4 give dX = 0.2, so x runs from the left edge up to the
        // right edge minus 4.
        double dX = Math.Max(MinSchrittweite, (searchRegion.Width - zuPositionierendeBox.Width) / 30.0);
        double dY = Math.Max(MinSchrittweite, (searchRegion.Height - zuPositionierendeBox.Height) / 30.0);
        // Positions are bottom-left corners, and the bounds keep the whole label inside the
        // region. A label larger than the region yields no positions, and the search then returns
        // null.
        for (double y = searchRegion.BottomLeft.Y; y <= searchRegion.TopRight.Y - zuPositionierendeBox.Height; y += dY)
        {
            for (double x = searchRegion.BottomLeft.X; x <= searchRegion.TopRight.X - zuPositionierendeBox.Width; x += dX)
            {
                // Rounding to three decimals removes the drift from repeatedly adding dX and dY.
                positionen.Add(new Point3d(Math.Round(x, 3), Math.Round(y, 3), 0));
            }
        }

        return ErmittleOptimalePosition(zuPositionierendeBox, positionen, preferredPosition, kostenFunction);
    }

    public Point3d? ErmittleOptimalePosition(
        BoundingBox zuPositionierendeBox,
        IEnumerable<Point3d> zuPrüfendePositionen,
        Point3d? preferredPosition = null,
        Func<Point3d, int, double> kostenFunction = null)
    {
        // Reading the property here rasterises the drawing once, before the loop, instead of once
        // per position.
        var belegtePixel = BelegtePixel;
        var bevorzugt = preferredPosition ?? Point3d.Origin;
        // Default cost: covered pixels plus distance to the preferred point, which is the origin
        // when none is given. One covered pixel weighs as much as one drawing unit of distance.
        // Example: 3 covered pixels at distance 2 cost 5.
        kostenFunction ??= (position, anzahlVerdeckterPixel) => anzahlVerdeckterPixel + bevorzugt.DistanceTo(position);

        Point3d? bestePosition = null;
        double kleinsteKosten = double.MaxValue;
        foreach (var position in zuPrüfendePositionen)
        {
            var kosten = kostenFunction(position, ZähleVerdecktePixel(belegtePixel, position, zuPositionierendeBox));
            // The comparison is strict, so among equal costs the first position enumerated wins.
            // An empty sequence returns null.
            if (kosten < kleinsteKosten)
            {
                kleinsteKosten = kosten;
                bestePosition = position;
            }
        }

        return bestePosition;
    }

    public Point3d? ErmittleOptimalePosition(BoundingBox zuPositionierendeBox, IPositionierungsStrategie positionierungsStrategie)
    {
        // Only a PositionierungsStrategie supplies a preferred point; any other strategy gets null
        // here. A null KostenFunction falls back to the default cost.
        return ErmittleOptimalePosition(
            zuPositionierendeBox,
            positionierungsStrategie.GetZuPrüfendePositionen(),
            (positionierungsStrategie as PositionierungsStrategie)?.PreferredPosition,
            positionierungsStrategie.KostenFunction);
    }

    public Point3d? ErmittleOptimalePosition(
        BoundingBox bauteilBoundingBox,
        BoundingBox zuPositionierendeBox,
        Point3d fahnenAnfangsPunkt,
        string positionierungsStrategieId)
    {
        // Matches the id against each strategy's Name as text. An unknown or null id falls back to
        // the default strategy.
        var strategie = PositionierungsStrategie.AllStrategiesInThisAssembly.FirstOrDefault(s => s.Name.ToString() == positionierungsStrategieId) ??
                        PositionierungsStrategie.DefaultStrategy;
        // The strategy is prepared with the part box, the start point and the label box before its
        // positions are requested.
        strategie.PrepareDataFor(bauteilBoundingBox, fahnenAnfangsPunkt, zuPositionierendeBox);
        return ErmittleOptimalePosition(zuPositionierendeBox, strategie);
    }

    /// <summary>Neu rastern, z.B. nachdem Beschriftungen gezeichnet wurden.</summary>
    public void Redraw()
    {
        _belegtePixel = null;
    }

    public void ClearDebugData()
    {
    }

    private HashSet<(long X, long Y)> BelegtePixel => _belegtePixel ??= Rastere();

    /// <summary>
    /// Marks every pixel touched by each object's bounding box, with both ends inclusive. Example:
    /// X from 0.00 to 0.12 gives pixel columns 0, 1 and 2. Without a drawing the set stays empty,
    /// so every position then covers zero pixels.
    /// </summary>
    private HashSet<(long X, long Y)> Rastere()
    {
        var pixel = new HashSet<(long X, long Y)>();
        if (_cadDocument == null)
        {
            return pixel;
        }

        foreach (var cadObject in _cadDocument.CadObjects)
        {
            var box = cadObject.GetBoundingBox();
            for (long x = ToPixel(box.BottomLeft.X); x <= ToPixel(box.TopRight.X); x++)
            {
                for (long y = ToPixel(box.BottomLeft.Y); y <= ToPixel(box.TopRight.Y); y++)
                {
                    pixel.Add((x, y));
                }
            }
        }

        return pixel;
    }

    /// <summary>
    /// The upper bounds are exclusive, unlike in Rastere. A label at x = 0 with width 0.1 therefore
    /// tests only columns 0 and 1, and a label touching an object edge does not count the pixel
    /// beyond its own edge.
    /// </summary>
    private static int ZähleVerdecktePixel(HashSet<(long X, long Y)> belegtePixel, Point3d position, BoundingBox box)
    {
        int anzahl = 0;
        for (long x = ToPixel(position.X); x < ToPixel(position.X + box.Width); x++)
        {
            for (long y = ToPixel(position.Y); y < ToPixel(position.Y + box.Height); y++)
            {
                if (belegtePixel.Contains((x, y)))
                {
                    anzahl++;
                }
            }
        }

        return anzahl;
    }

    /// <summary>
    /// The tiny offset makes a quotient that lands just below a whole number through floating-point
    /// error, as 0.15 / 0.05 can, still floor to that number.
    /// </summary>
    private static long ToPixel(double wert) => (long)Math.Floor(wert / PixelGröße + 1e-9);
}
