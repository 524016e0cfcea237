/*
 * Lays out a set of drawing boxes side by side or stacked, in metres, and stores one insertion
 * position per box. Callers add each box with AddRectangle, then run
 * CalculateHorizontalArrangement or CalculateVerticalArrangement, then read OrderedPositions. Each
 * box's extent is scaled by its own metres-per-unit factor. The gap between neighbours is 5% of
 * the summed widths or heights. Boxes are placed in the order they were added.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Talrovel.Core.CadApi.GraphicPrimitives;
using VectorDraw.Professional.vdObjects;

namespace Talrovel.Studio.CadApi.XRefWizard.Calculator
{
    using Teigha.Geometry;

    internal class ArrangeBoxesCalculator
    {
        /// <summary>
        /// Holds boxes in insertion order, which is also the order they are laid out in.
        /// </summary>
        private readonly List<BoundingBoxWithBasePoint> _boundingBoxes;

        private Collection<Position> _orderedPositions;

        /// <summary>
        /// Throws until one of the two arrangement methods has assigned the collection.
        /// </summary>
        public Collection<Position> OrderedPositions
        {
            get
            {
                if (this._orderedPositions == null)
                {
                    throw new Exception("Bevor die OrderedPositions zurückgegeben werden können, müssen sie über die Methode CalculateDistances() berechnet werden");
                }
                return _orderedPositions;
            }
            set
            {
                _orderedPositions = value;
            }
        }

        public ArrangeBoxesCalculator(bool arrangeHorizontal = true)
        {
            this._boundingBoxes = new List<BoundingBoxWithBasePoint>();
        }

        public void AddRectangle(BoundingBox boundingBox, Point3d insertionBasePoint, double meterPerMeasuringUnit)
        {
            var newBoundingBoxWithBasePoint = new BoundingBoxWithBasePoint
                                                  {
                                                      BoundingBox = boundingBox,
                                                      InsertionBasePoint = insertionBasePoint,
                                                      MeterPerMeasuringUnit = meterPerMeasuringUnit
                                                  };

            this._boundingBoxes.Add(newBoundingBoxWithBasePoint);
        }

        /// <summary>
        /// Gap is 5% of the total width in metres; widths 10 m and 20 m give 1.5 m, and an empty
        /// list gives 0.
        /// </summary>
        public double CalculatHorizontalDistance()
        {
            return this._boundingBoxes.Sum(boundingBox => boundingBox.BoundingBox.Width * boundingBox.MeterPerMeasuringUnit) * 0.05;
        }

        public double CalculatVerticalDistance()
        {
            return this._boundingBoxes.Sum(boundingBox => boundingBox.BoundingBox.Height * boundingBox.MeterPerMeasuringUnit) * 0.05;
        }

        /// <summary>
        /// Enumerable.Max throws InvalidOperationException on an empty list, so both arrangement
        /// methods need at least one box.
        /// </summary>
        public double GetHighestHight()
        {
            return this._boundingBoxes.Max(boundingBox => boundingBox.BoundingBox.Height * boundingBox.MeterPerMeasuringUnit);
        }

        public double GetMaximalWidth()
        {
            return this._boundingBoxes.Max(boundingBox => boundingBox.BoundingBox.Width * boundingBox.MeterPerMeasuringUnit);
        }

        /// <summary>
        /// The running offset walks along X: it adds half a box to reach its centre, then the other
        /// half plus the gap. With widths 10 and 20 and a 1.5 gap, centres land at 5 and 21.5,
        /// leaving 1.5 between the edges. Every centre gets the same Y, half the tallest height.
        /// </summary>
        public void CalculateHorizontalArrangement()
        {
            this.OrderedPositions = new Collection<Position>();

            var highesHight = this.GetHighestHight();

            var distanceBetweenBoxes = this.CalculatHorizontalDistance();

            double lastInsertOffset = 0;

            foreach (var boundingBoxWithBasePoint in this._boundingBoxes)
            {
                var insertionUnitsFactor = boundingBoxWithBasePoint.MeterPerMeasuringUnit;

                var unscaledInsertionPoint = GetInsertionPoint(boundingBoxWithBasePoint, insertionUnitsFactor);

                lastInsertOffset += boundingBoxWithBasePoint.BoundingBox.Width / 2 * insertionUnitsFactor;

                // Offsets are accumulated in metres, each box's extent scaled by its own unit
                // factor, so drawings in different units line up in metres.
                var newInsertionPoint = new Point3d(unscaledInsertionPoint.X + lastInsertOffset, unscaledInsertionPoint.Y + (highesHight * 0.5), 0);

                // Moves past the rest of this box and the gap, so the next box starts from its
                // left edge.
                lastInsertOffset += (boundingBoxWithBasePoint.BoundingBox.Width / 2 * insertionUnitsFactor + distanceBetweenBoxes);

                var boundingBoxPosition = new Position { InsertionPoint = newInsertionPoint, MeterPerMeasuringUnit = insertionUnitsFactor };

                this.OrderedPositions.Add(boundingBoxPosition);
            }
        }

        /// <summary>
        /// Mirrors the horizontal layout along Y, with every centre sharing an X of half the widest
        /// box.
        /// </summary>
        public void CalculateVerticalArrangement()
        {
            OrderedPositions = new Collection<Position>();

            var maximalWidth = GetMaximalWidth();

            var distanceBetweenBoxes = CalculatVerticalDistance();

            double lastInsertOffset = 0;

            foreach (var boundingBoxWithBasePoint in _boundingBoxes)
            {
                var insertionUnitsFactor = boundingBoxWithBasePoint.MeterPerMeasuringUnit;

                var unscaledInsertionPoint = GetInsertionPoint(boundingBoxWithBasePoint, insertionUnitsFactor);

                lastInsertOffset += boundingBoxWithBasePoint.BoundingBox.Height / 2 * insertionUnitsFactor;

                var newInsertionPoint = new Point3d(unscaledInsertionPoint.X + (maximalWidth * 0.5), unscaledInsertionPoint.Y + lastInsertOffset, 0);

                lastInsertOffset += (boundingBoxWithBasePoint.BoundingBox.Height / 2 * insertionUnitsFactor + distanceBetweenBoxes);

                var boundingBoxPosition = new Position { InsertionPoint = newInsertionPoint, MeterPerMeasuringUnit = insertionUnitsFactor };

                OrderedPositions.Add(boundingBoxPosition);
            }
        }

        /// <summary>
        /// Returns (base point − centre) scaled to metres, so adding an offset to it yields a point
        /// relative to the box centre.
        /// </summary>
        private Point3d GetInsertionPoint(BoundingBoxWithBasePoint boundingBox, double insUnitsFactor)
        {
            var centerPoint = boundingBox.BoundingBox.CenterPoint;

            var basePoint = boundingBox.InsertionBasePoint;

            var vector = -(centerPoint - basePoint);

            return new Point3d(vector.X * insUnitsFactor, vector.Y * insUnitsFactor, 0);
        }
    }
}
