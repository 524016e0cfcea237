/*
 * Classifies a document by which of the X, Y and Z connection coordinates vary across all of its
 * components. For each axis, the first connection's coordinate becomes a reference, and the axis
 * is marked as varying once a later coordinate differs from it by more than Tolerance. The three
 * flags then pick one DrawingType, so a document with zero or one connection gives NoneDrawigType.
 */
using System;

namespace Talrovel.Core.Upw
{
    public class DrawingTypRecognitionService
    {
        /// <summary>
        /// A difference of exactly 0.05 still counts as equal.
        /// </summary>
        private const Double Tolerance = 0.05;

        public DrawingType GetdrawingType(UpwDocument upwDocument)
        {
            // Each holds the first coordinate seen, not a minimum or maximum. For example, X
            // values 1.00, 1.04 and 0.96 leave xdef false even though they span 0.08.
            Double? xminmax = null;
            Double? yminmax = null;
            Double? zminmax = null;
            var xdef = false;
            var ydef = false;
            var zdef = false;
            foreach (var cmp in upwDocument.Components)
                foreach (var con in cmp.Connections)
                {
                    // Once an axis is marked as varying, it is no longer checked.
                    if (!xdef)
                    {
                        if (xminmax.HasValue)
                        {
                            if (Math.Abs(con.Position.X - xminmax.Value) > Tolerance) xdef = true;
                        }
                        else
                        {
                            xminmax = con.Position.X;
                        }
                    }

                    if (!ydef)
                    {
                        if (yminmax.HasValue)
                        {
                            if (Math.Abs(con.Position.Y - yminmax.Value) > Tolerance) ydef = true;
                        }
                        else
                        {
                            yminmax = con.Position.Y;
                        }
                    }

                    if (!zdef)
                    {
                        if (zminmax.HasValue)
                        {
                            if (Math.Abs(con.Position.Z - zminmax.Value) > Tolerance) zdef = true;
                        }
                        else
                        {
                            zminmax = con.Position.Z;
                        }
                    }
                }

            if (!xdef && !ydef && !zdef) return DrawingType.NoneDrawigType;
            if (xdef && !ydef && !zdef) return DrawingType.XDrawingType;
            if (!xdef && ydef && !zdef) return DrawingType.YDrawingType;
            // Here zdef must be true because the all-fixed case has already returned. The X-and-Z
            // test below relies on the X-and-Y case having returned in the same way.
            if (!xdef && !ydef) return DrawingType.ZDrawingType;
            if (xdef && ydef && !zdef) return DrawingType.XyDrawingType;
            if (xdef && !ydef) return DrawingType.XzDrawingType;
            return DrawingType.XyzDrawingType;
        }
    }

    public enum DrawingType
    {
        NoneDrawigType,
        XyDrawingType,
        XzDrawingType,
        XyzDrawingType,
        XDrawingType,
        YDrawingType,
        ZDrawingType
    }
}
