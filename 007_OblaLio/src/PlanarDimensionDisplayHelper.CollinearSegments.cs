/*
 * Rebuilds a set of line segments so that segments lying on one straight line are merged into
 * non-overlapping pieces, and shifts dimension line ends back from hollow closed arrowheads.
 * CleanupAndRetrim groups the input segments by shared line and maps each group onto one axis,
 * where a segment becomes a start and end number. It then splits overlapping pairs with
 * CollinearLineSegment.Intersect until no pair overlaps, keeps the pieces not flagged for
 * trimming, and maps them back to 3D points in the same collection it received.
 * UpdateClosedBlankStyleDimLines edits the point arrays in place.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using static OblaLio.Geometry.TrimmedCurve;

namespace OblaLio
{
    public static partial class PlanarDimensionDisplayHelper
    {
        /// <summary>
        /// A one-dimensional interval along a shared line, plus a flag saying whether the piece
        /// should be dropped when the segments are rebuilt.
        /// </summary>
        private class CollinearLineSegment
        {
            private double start;
            private double end;
            private bool trim;

            /// <summary>
            /// Orders the bounds so Start is never greater than End; for example (5, 2) stores
            /// Start 2 and End 5.
            /// </summary>
            public CollinearLineSegment(double start, double end)
            {
                this.start = start < end ? start : end;
                this.end = start < end ? end : start;
                this.trim = false;
            }

            /// <summary>
            /// Same ordering as above; trim marks a piece that covers only one of two overlapping
            /// inputs.
            /// </summary>
            public CollinearLineSegment(double start, double end, bool trim)
            {
                this.start = start < end ? start : end;
                this.end = start < end ? end : start;
                this.trim = trim;
            }

            public double Start
            {
                get { return start; }
            }

            public double End
            {
                get { return end; }
            }

            /// <summary>
            /// Writable because Intersect clears the flag on an input it keeps, and
            /// CleanupAndRetrim clears it on the first and last pieces after sorting.
            /// </summary>
            public bool Trim
            {
                get { return trim; }
                set { trim = value; }
            }

            /// <summary>
            /// Compares both bounds within the tolerance used by Accuracy.EqualDoubles, so
            /// intervals that differ only by rounding count as equal.
            /// </summary>
            public static bool operator ==(CollinearLineSegment first, CollinearLineSegment second)
            {
                return Accuracy.EqualDoubles(first.Start, second.Start)
                    && Accuracy.EqualDoubles(first.End, second.End);
            }

            public static bool operator !=(CollinearLineSegment first, CollinearLineSegment second)
            {
                return !(first == second);
            }

            /// <summary>
            /// Splits two overlapping intervals at each other's bounds, returning the pieces in
            /// outSegments. A part covered by both intervals gets Trim false, and a part covered by
            /// only one gets Trim true. If the intervals do not overlap, or only touch at one end
            /// within tolerance, the list stays empty and the result is false.
            /// </summary>
            public static bool Intersect(CollinearLineSegment segment1, CollinearLineSegment segment2, out List<CollinearLineSegment> outSegments)
            {
                outSegments = new List<CollinearLineSegment>();

                // Equal intervals collapse to one kept piece.
                if (segment1 == segment2)
                {
                    segment1.Trim = false;
                    outSegments.Add(segment1);
                }
                else if (Accuracy.EqualDoubles(segment2.Start, segment1.Start))
                {
                    // Same start: the shorter interval is kept, and the rest of the longer one is
                    // trimmed; for example [0,10] and [0,4] give [0,4] kept and [4,10] trimmed.
                    if (segment2.End < segment1.End)
                    {
                        segment2.Trim = false;
                        outSegments.Add(segment2);
                        outSegments.Add(new CollinearLineSegment(segment2.End, segment1.End, true));
                    }
                    else
                    {
                        segment1.Trim = false;
                        outSegments.Add(segment1);
                        outSegments.Add(new CollinearLineSegment(segment1.End, segment2.End, true));
                    }
                }
                else if (segment2.Start < segment1.Start)
                {
                    // segment2 starts first, so there is overlap only if its end lies past
                    // segment1.Start by more than the tolerance.
                    if (!Accuracy.EqualDoubles(segment2.End, segment1.Start) && (segment2.End > segment1.Start))
                    {
                        if (Accuracy.EqualDoubles(segment2.End, segment1.End))
                        {
                            outSegments.Add(new CollinearLineSegment(segment2.Start, segment1.Start, true));
                            segment1.Trim = false;
                            outSegments.Add(segment1);
                        }
                        else if (segment2.End < segment1.End)
                        {
                            // segment2 ends inside segment1: for [2,8] and [0,5] this gives [0,2]
                            // trimmed, [2,5] kept and [5,8] trimmed.
                            outSegments.Add(new CollinearLineSegment(segment2.Start, segment1.Start, true));
                            outSegments.Add(new CollinearLineSegment(segment1.Start, segment2.End));
                            outSegments.Add(new CollinearLineSegment(segment2.End, segment1.End, true));
                        }
                        else
                        {
                            outSegments.Add(new CollinearLineSegment(segment2.Start, segment1.Start, true));
                            segment1.Trim = false;
                            outSegments.Add(segment1);
                            outSegments.Add(new CollinearLineSegment(segment1.End, segment2.End, true));
                        }
                    }
                }
                else
                {
                    // segment2 starts inside or after segment1, so there is overlap only if its
                    // start lies before segment1.End by more than the tolerance.
                    if (!Accuracy.EqualDoubles(segment2.Start, segment1.End) && (segment2.Start < segment1.End))
                    {
                        if (Accuracy.EqualDoubles(segment2.End, segment1.End))
                        {
                            outSegments.Add(new CollinearLineSegment(segment1.Start, segment2.Start, true));
                            segment2.Trim = false;
                            outSegments.Add(segment2);
                        }
                        else if (segment2.End < segment1.End)
                        {
                            // segment2 lies inside segment1: for [0,10] and [4,6] this gives [0,4]
                            // trimmed, [4,6] kept and [6,10] trimmed.
                            outSegments.Add(new CollinearLineSegment(segment1.Start, segment2.Start, true));
                            segment2.Trim = false;
                            outSegments.Add(segment2);
                            outSegments.Add(new CollinearLineSegment(segment2.End, segment1.End, true));
                        }
                        else
                        {
                            outSegments.Add(new CollinearLineSegment(segment1.Start, segment2.Start, true));
                            outSegments.Add(new CollinearLineSegment(segment2.Start, segment1.End));
                            outSegments.Add(new CollinearLineSegment(segment1.End, segment2.End, true));
                        }
                    }
                }

                // True only when the pair was split, which tells the caller to replace both inputs
                // with these pieces.
                return (outSegments.Count > 0);
            }

            /// <summary>
            /// Uses the tolerant == operator, so Equals agrees with it and with the List.Remove
            /// calls in CleanupAndRetrim.
            /// </summary>
            public override bool Equals(object obj)
            {
                return (obj is CollinearLineSegment) && this == (CollinearLineSegment)obj;
            }

            public override int GetHashCode()
            {
                throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// Rewrites segments in place: zero-length entries are dropped, duplicates on one line are
        /// removed, and overlapping collinear segments are split and filtered. Each entry is read
        /// as a two-point array from index 0 to index 1. An empty collection is returned untouched.
        /// </summary>
        private static void CleanupAndRetrim(ref ICollection<Point3D[]> segments)
        {
            if (segments.Count < 1) return;
            List<List<LineSegment>> collinearSegments = new List<List<LineSegment>>();

            foreach (var segment in segments)
            {
                // A segment whose two points are equal has no direction, so it is skipped before a
                // LineSegment is built.
                if (segment[0].Equals(segment[1])) continue;
                bool createNew = true;
                var newSegment = new LineSegment(segment[0], segment[1]);
                foreach (var ls in collinearSegments)
                {
                    var oldSegment = ls[0];

                    if (oldSegment.Direction.IsParallelTo(newSegment.Direction))
                    {

                        // Parallel is not enough: the new start must equal the group's first start
                        // or lie along the group's direction from it, which puts both segments on
                        // one line; otherwise the search moves on to the next group.
                        if (!segment[0].Equals(oldSegment.StartPoint) &&
                            !newSegment.Direction.IsParallelTo((segment[0] - oldSegment.StartPoint).Direction))
                            continue;


                        createNew = false;
                        bool alreadyExistOnLine = false;
                        // A segment that AreCoincident matches with one already in the group is
                        // dropped. The search stops at the first matching group, whether or not
                        // the segment was added.
                        foreach (LineSegment l in ls)
                        {
                            if (AreCoincident(l, newSegment))
                            {
                                alreadyExistOnLine = true;
                                break;
                            }
                        }

                        if (alreadyExistOnLine) break;
                        ls.Add(newSegment);
                        break;
                    }
                }

                if (createNew)
                {
                    List<LineSegment> l = new List<LineSegment>();
                    l.Add(newSegment);
                    collinearSegments.Add(l);

                }
            }

            // The collection is cleared only after all groups are built, because the groups keep
            // their own copies of the segments as LineSegment objects.
            segments.Clear();

            foreach (var list in collinearSegments)
            {
                // A lone segment has nothing to overlap, so its points go back unchanged.
                if(list.Count<2)
                {
                    var singleSegment = list[0];
                    segments.Add(new[] { singleSegment.StartPoint, singleSegment.EndPoint });
                    continue;
                }

                var collinearDirection = list[0].Direction;
                var origin = list[0].StartPoint;

                // Builds a frame with the group's first start point at the origin. Later steps
                // read only the X value of each transformed point, treating it as the position
                // along the shared line.
                var transform = (Matrix.CreateTranslation(origin.X, origin.Y, origin.Z) * Matrix.CreateRotation(collinearDirection, collinearDirection.ArbitraryPerpendicular)).Inverse;

                List<CollinearLineSegment> collinearSegmentList = new List<CollinearLineSegment>();
                foreach (var item in list)
                {
                    var newStart = transform * item.StartPoint;
                    var newEnd = transform * item.EndPoint;
                    collinearSegmentList.Add(new CollinearLineSegment(newStart.X, newEnd.X));
                }

                // Repeats until a full pass finds no overlapping pair, since each split adds
                // pieces that may overlap others in the list.
                bool doneChecking;
                do
                {
                    doneChecking = true;

                    foreach (var segment1 in collinearSegmentList)
                    {
                        foreach (var segment2 in collinearSegmentList)
                        {
                            List<CollinearLineSegment> outSegments;

                            // Pairs equal within tolerance are skipped, including an item paired
                            // with itself, so Intersect is reached only for distinct intervals.
                            if (segment1 != segment2 && CollinearLineSegment.Intersect(segment1, segment2, out outSegments))
                            {
                                collinearSegmentList.Remove(segment1);
                                collinearSegmentList.Remove(segment2);
                                foreach (var seg in outSegments)
                                {
                                    collinearSegmentList.Add(seg);
                                }
                                doneChecking = false;
                                // The list was just changed, so both loops must stop before the
                                // enumerator moves on, and the scan starts again from the top.
                                break;
                            }
                        }

                        if (!doneChecking) break;
                    }
                } while (!doneChecking);

                // Orders the pieces by Start, and pieces equal within tolerance compare as 0.
                Comparison<CollinearLineSegment> comparison = (item1, item2) => { return !(item1 == item2) ? (item1.Start < item2.Start) ? -1 : 1 : 0; };

                collinearSegmentList.Sort(comparison);

                // The outermost pieces are always kept, so the merged line still reaches both
                // extremes. For [0,10] and [4,6], the pieces [0,4] and [6,10] are therefore kept
                // along with [4,6].
                collinearSegmentList[0].Trim = false;
                collinearSegmentList[collinearSegmentList.Count - 1].Trim = false;

                foreach (var item in collinearSegmentList)
                {
                    if (!item.Trim)
                    {
                        // Maps the kept interval back from the line frame to model coordinates
                        // through the inverse transform.
                        var newP1 = transform.Inverse * new Point3D(item.Start, 0, 0);
                        var newP2 = transform.Inverse * new Point3D(item.End, 0, 0);
                        segments.Add(new[] { newP1, newP2 });
                    }
                }
            }
        }

        /// <summary>
        /// For hollow closed dimension arrowheads, moves the touching end of a dimension line back
        /// by the arrowhead length so the line does not run through the open head. The matching
        /// point array is edited in place.
        /// </summary>
        private static void UpdateClosedBlankStyleDimLines(ICollection<ArrowHeadDisplay> arrowHeads, ICollection<Point3D[]> lineChains)
        {
            foreach (var cap in arrowHeads)
            {
                // Only arrowheads with Index below 2 and the BlankClosedDimension fill style are
                // adjusted.
                if ((cap.Index >= 2) || (cap.FillStyle != LeaderTerminatorFillStyle.BlankClosedDimension)) continue;

                foreach (var lineChain in lineChains)
                {
                    if (cap.Position == lineChain[0])
                    {
                        if (cap.Direction == (lineChain[1] - lineChain[0]).Direction)
                        {
                            // Moves this end along the cap direction by its length; a cap at
                            // (0,0,0) pointing +X with length 2 on chain [(0,0,0),(10,0,0)] turns
                            // the start into (2,0,0). The loop stops at the first chain changed
                            // for this cap.
                            lineChain[0] = lineChain[0] + cap.Length * cap.Direction;
                            break;
                        }
                    }
                    if (cap.Position == lineChain[1])
                    {
                        if (cap.Direction == (lineChain[0] - lineChain[1]).Direction)
                        {
                            lineChain[1] = lineChain[1] + cap.Length * cap.Direction;
                            break;
                        }
                    }
                }
            }
        }
    }
}
