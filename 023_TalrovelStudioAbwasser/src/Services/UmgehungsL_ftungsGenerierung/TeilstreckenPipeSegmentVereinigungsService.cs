/*
 * Merges vertically stacked pipe lines from the given Teilstrecken into single CAD lines.
 * CalculateMergeableLines collects candidate CadLine objects and wraps each one in
 * VerticalColinearCadline to record its Y range. It then sorts them from the top down and folds
 * each line whose top meets the current line's bottom into that current line. Merged-in lines are
 * flagged for erasure and the surviving lines get their lower endpoint moved, but the caller does
 * the erasing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;
using Talrovel.Core.CadApi.TeighaExtensions;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Abwasser.Services.UmgehungsLüftungsGenerierung
{
    public class TeilstreckenPipeSegmentVereinigungsService
    {
        private readonly Point3dComparer _pointComparer = new Point3dComparer();

        public IEnumerable<CadLine> CalculateMergeableLines(
            IEnumerable<Teilstrecke> teilstrecken, IEnumerable<Point3d> allowedMergePoints,
            ICadDocument cadDocument, out IEnumerable<CadLine> linesToErase)
        {
            var lines = new List<VerticalColinearCadline>();

            foreach (var teilstrecke in teilstrecken)
            {
                // Keeps only parts whose IstGeneriertesBauteil is false, in reverse order of the
                // Bauteile list.
                var generatedPipeSegmentIds = teilstrecke.Bauteile.Where(b => !b.IstGeneriertesBauteil).Reverse();

                foreach (var bauteil in generatedPipeSegmentIds)
                {
                    if (bauteil is PipeSegment)
                    {
                        // Parts without a CAD object, or whose object is not a line, are skipped.
                        var cadObject = cadDocument.CadObjects.TryGetCadObject(bauteil.ObjectId);

                        if (cadObject == null) continue;

                        if (!(cadObject is CadLine line)) continue;

                        // A line qualifies when either endpoint matches an allowed merge point
                        // according to _pointComparer.
                        if (allowedMergePoints.Any(allowedMergePoint => _pointComparer.Equals(allowedMergePoint, line.StartPoint) ||
                            _pointComparer.Equals(allowedMergePoint, line.EndPoint)))
                        {
                            lines.Add(new VerticalColinearCadline(line));
                        }
                    }
                }
            }

            // Sorting by top Y, highest first, lets a single pass meet each lower line right after
            // the lines above it.
            var verticalColinearCadlines = lines.OrderByDescending(v => v.MaxYpos).ToArray();

            VerticalColinearCadline vCurrentColinearCadLine = null;
            foreach (var verticalColinearCadline in verticalColinearCadlines)
            {
                if (vCurrentColinearCadLine == null)
                {
                    vCurrentColinearCadLine = verticalColinearCadline;
                    continue;
                }

                // The next line starts within 0.01 of where the current one ends, e.g. current
                // 10→6 and next 6→2 become 10→2. The current line stays the target, so a following
                // 2→0 is folded in as well.
                if (Math.Abs(verticalColinearCadline.MaxYpos - vCurrentColinearCadLine.MinYpos) < 0.01)
                {
                    verticalColinearCadline.Erase = true;
                    vCurrentColinearCadLine.IsUpdated = true;

                    vCurrentColinearCadLine.MinYpos = verticalColinearCadline.MinYpos;
                    vCurrentColinearCadLine.SetCadLineMinYPos();
                    continue;
                }

                // A gap breaks the chain, and this line becomes the new merge target.
                vCurrentColinearCadLine = verticalColinearCadline;
            }

            // Both results are lazy queries over the array, evaluated when the caller enumerates
            // them.
            linesToErase = verticalColinearCadlines.Where(o => o.Erase).Select(c => c.CadLine);
            return verticalColinearCadlines.Where(o => o.IsUpdated).Select(c => c.CadLine);
        }

        public class VerticalColinearCadline
        {
            /// <summary>
            /// Records which endpoint holds the lower Y, so SetCadLineMinYPos moves the right one.
            /// </summary>
            private readonly bool _minPosIsStartPoint;

            public VerticalColinearCadline(CadLine cadLine)
            {
                // When both Y values are equal, the start point counts as the lower end.
                if (cadLine.StartPoint.Y > cadLine.EndPoint.Y)
                {
                    MaxYpos = cadLine.StartPoint.Y;
                    MinYpos = cadLine.EndPoint.Y;
                    _minPosIsStartPoint = false;
                }
                else
                {
                    MaxYpos = cadLine.EndPoint.Y;
                    MinYpos = cadLine.StartPoint.Y;
                    _minPosIsStartPoint = true;
                }

                CadLine = cadLine;
            }

            public double MaxYpos { get; set; }

            public double MinYpos { get; set; }

            public CadLine CadLine { get; set; }

            public bool Erase { get; set; }

            public bool IsUpdated { get; set; }

            /// <summary>
            /// Writes MinYpos into the lower endpoint and keeps its X and Z, so the CAD line
            /// reaches down to the merged bottom.
            /// </summary>
            public void SetCadLineMinYPos()
            {
                if (_minPosIsStartPoint)
                {
                    CadLine.StartPoint = new Point3d(CadLine.StartPoint.X, MinYpos, CadLine.StartPoint.Z);
                    return;
                }
                
                CadLine.EndPoint = new Point3d(CadLine.EndPoint.X, MinYpos, CadLine.EndPoint.Z);
            }
        }
    }
}
