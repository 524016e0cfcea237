/*
 * Contract for finding a free spot for a box in a loaded drawing. The best position can be chosen
 * within a search region, among given candidate points, by a strategy object, or by a strategy id
 * with a component box and a leader start point. A null result means no position was found. Debug
 * display can be toggled, cleared and redrawn.
 */
using System;
using System.Collections.Generic;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.Shared.Services.Positionierung;

public interface IPositionierungsService
{
    bool ShowDebugData { get; set; }

    void LoadCadDocument(IDrawing cadDocument);

    Point3d? ErmittleOptimalePosition(
        BoundingBox zuPositionierendeBox,
        BoundingBox searchRegion,
        Point3d? preferredPosition = null,
        Func<Point3d, int, double> kostenFunction = null);

    Point3d? ErmittleOptimalePosition(
        BoundingBox zuPositionierendeBox,
        IEnumerable<Point3d> zuPrüfendePositionen,
        Point3d? preferredPosition = null,
        Func<Point3d, int, double> kostenFunction = null);

    Point3d? ErmittleOptimalePosition(BoundingBox zuPositionierendeBox, IPositionierungsStrategie positionierungsStrategie);

    Point3d? ErmittleOptimalePosition(
        BoundingBox bauteilBoundingBox,
        BoundingBox zuPositionierendeBox,
        Point3d fahnenAnfangsPunkt,
        string positionierungsStrategieId);

    void Redraw();

    void ClearDebugData();
}
