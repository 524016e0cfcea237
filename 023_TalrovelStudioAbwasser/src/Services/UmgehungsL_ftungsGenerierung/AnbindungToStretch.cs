/*
 * Stretches and moves the connection lines of a vent bypass in a CAD document. A caller sets
 * LineToMove, LineToStretch, StretchPoint and OriginalFalleitungsCrossingPoint first.
 * StretchAnbindung then shifts LineToMove as a whole and moves only the end of LineToStretch that
 * matches StretchPoint. Both private direction helpers classify positions along the X axis only:
 * one by a line's position relative to the original crossing point, the other by the sign of a
 * translation vector. Point matches go through one shared static comparer.
 */
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.CadApi.TeighaExtensions;
using Talrovel.Studio.CadApi.DocumentHandling;
using Teigha.Geometry;

namespace Talrovel.Studio.Abwasser.Services.UmgehungsLüftungsGenerierung
{
    public class AnbindungToStretch
    {
        #region Fields

        /// <summary>
        /// One comparer is shared by all instances and used for every endpoint-to-StretchPoint
        /// match.
        /// </summary>
        private static readonly Point3dComparer PointComparer = new Point3dComparer();

        private CadLine _lineToStretch;

        #endregion

        private enum AnbindungsDirections
        {
            None,
            Left,
            Right
        }

        #region Properties

        public CadLine LineToMove { get; set; }

        /// <summary>
        /// Only horizontal lines are accepted. The check reads value.IsHorizontal, so the setter
        /// needs a non-null line.
        /// </summary>
        public CadLine LineToStretch
        {
            get { return _lineToStretch; }
            set
            {
                if (!value.IsHorizontal)
                {
                    throw new UmgehungsLüftungsGenerierungsException(
                        "Eine zu stretchende Line darf immer nur horizontal verlaufen");
                }

                _lineToStretch = value;
            }
        }

        public Point3d StretchPoint { get; set; }

        public Point3d OriginalFalleitungsCrossingPoint { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// If StretchPoint is one end of the line, the other end's X decides the direction.
        /// Example: start (0,0), end (5,0), StretchPoint (0,0) and crossing X 2 give Right.
        /// </summary>
        private AnbindungsDirections GetAnbindungsDirection()
        {
            if (LineToStretch == null)
            {
                return AnbindungsDirections.None;
            }

            if (PointComparer.Equals(LineToStretch.StartPoint, StretchPoint))
            {
                if (LineToStretch.EndPoint.X > OriginalFalleitungsCrossingPoint.X)
                {
                    return AnbindungsDirections.Right;
                }

                if (LineToStretch.EndPoint.X < OriginalFalleitungsCrossingPoint.X)
                {
                    return AnbindungsDirections.Left;
                }

                return AnbindungsDirections.None;
            }

            if (PointComparer.Equals(LineToStretch.EndPoint, StretchPoint))
            {
                if (LineToStretch.StartPoint.X > OriginalFalleitungsCrossingPoint.X)
                {
                    return AnbindungsDirections.Right;
                }

                if (LineToStretch.StartPoint.X < OriginalFalleitungsCrossingPoint.X)
                {
                    return AnbindungsDirections.Left;
                }

                return AnbindungsDirections.None;
            }

            // If neither end is the stretch point, both ends must lie on the same side of the
            // crossing X; a line that straddles it or touches it gives None.
            if (LineToStretch.StartPoint.X > OriginalFalleitungsCrossingPoint.X &&
                LineToStretch.EndPoint.X > OriginalFalleitungsCrossingPoint.X)
            {
                return AnbindungsDirections.Right;
            }

            if (LineToStretch.StartPoint.X < OriginalFalleitungsCrossingPoint.X &&
                LineToStretch.EndPoint.X < OriginalFalleitungsCrossingPoint.X)
            {
                return AnbindungsDirections.Left;
            }

            return AnbindungsDirections.None;
        }

        /// <summary>
        /// Uses only the X sign of the vector: X 3 gives Right, X -3 gives Left, and X 0 gives None
        /// whatever Y and Z are.
        /// </summary>
        private AnbindungsDirections GetUmlüftungsDirection(Vector3d translationVector)
        {
            AnbindungsDirections umlüftungsDirection;

            if (translationVector.X > 0)
            {
                umlüftungsDirection = AnbindungsDirections.Right;
            }
            else if (translationVector.X < 0)
            {
                umlüftungsDirection = AnbindungsDirections.Left;
            }
            else
            {
                umlüftungsDirection = AnbindungsDirections.None;
            }

            return umlüftungsDirection;
        }

        /// <summary>
        /// Each changed line is passed to Update right after its change so the document shows the
        /// new geometry.
        /// </summary>
        public void StretchAnbindung(ICadDocument cadDocument, Vector3d translationVector, double überbogenLength)
        {
            if (LineToMove != null)
            {
                LineToMove.Move(translationVector);
                cadDocument.CadObjects.Update(LineToMove, true);
            }

            if (LineToStretch != null)
            {
                // The start point is checked first, so a line whose start and end both match
                // StretchPoint has only its start moved. If neither end matches, the line stays
                // unchanged.
                if (PointComparer.Equals(LineToStretch.StartPoint, StretchPoint))
                {
                    // Example: start (0,0,0), end (10,0,0) and vector (-3,0,0) give start
                    // (-3,0,0), so the line grows from 10 to 13 long.
                    LineToStretch.StartPoint = LineToStretch.StartPoint + translationVector;
                    cadDocument.CadObjects.Update(LineToStretch, true);
                }
                else if (PointComparer.Equals(LineToStretch.EndPoint, StretchPoint))
                {
                    LineToStretch.EndPoint = LineToStretch.EndPoint + translationVector;
                    cadDocument.CadObjects.Update(LineToStretch, true);
                }
            }
        }

        #endregion
    }
}
