/*
 * Computes where a triangulated body display crosses a section plane and returns the resulting
 * outlines as arrays of world-space points. A static entry point creates a fresh instance. Compute
 * runs twice over the triangles: first it only counts plane-crossing segments so the arrays can be
 * sized, then it fills them with segment endpoints projected to the plane's UV parameters. The
 * segment points are sorted by V, then U, and swept one scanline at a time. A first sweep records
 * crossings, collinear touches and near duplicates, and splits the affected segments; a second
 * sweep discards overlapping copies. A walk from each unvisited point through coincident endpoints
 * builds polylines, and a final pass joins open polylines whose ends lie within tol2 and closes
 * nearly closed ones. The arrays, the sweep position scanV and the static Display fields are
 * shared state, so these steps must run in this order on one instance.
 */
#pragma warning disable 618

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Implements both comparers itself so Array.Sort can order segment points by position and
    /// order scan entries by where their segments cross the current scanline, while reading the
    /// instance arrays and scanV directly.
    /// </summary>
    public class MeshSectionOutline : IComparer<MeshSectionOutline.SegmentPoint>, IComparer<Int32>
    {
        /// <summary>
        /// Coincidence tolerance. Compute uses it to decide whether a vertex is on the plane, the
        /// sweeps use it to group points onto one scanline, and its square in tolSquared is the
        /// limit for point equality. It may be lowered after the fill pass.
        /// </summary>
        double tol = 0.00000001;
        /// <summary>
        /// Larger tolerance, used only through tol2Squared when joining or closing polylines at the
        /// end; polyline ends closer than this count as joinable.
        /// </summary>
        double tol2 = 0.0001;

        /// <summary>
        /// Number of used entries in points. points and segmentPoints start with the same count,
        /// twice segmentCount, and all three counts grow together when segments are split.
        /// </summary>
        private Int32 pointCount = 0;
        private Int32 segmentCount = 0;
        private Int32 segmentPointCount = 0;
        /// <summary>
        /// UV parameters of segment endpoints on the section plane, two consecutive entries per
        /// segment, with the lower one (by V, then U) first.
        /// </summary>
        private ParamUV[] points = null;
        /// <summary>
        /// One entry per segment, holding the sorted positions of its two endpoints and its sweep
        /// state.
        /// </summary>
        private Segment[] segments = null;
        /// <summary>
        /// One entry per segment endpoint. This is the array that gets sorted, and Segment.Sp0 and
        /// Sp1 map back into it after each sort.
        /// </summary>
        private SegmentPoint[] segmentPoints = null;

        /// <summary>
        /// Sweep-active list of indices into segmentPoints, each the start point of a segment still
        /// open at the current scanline. It is static, so the buffer, scanCount and scanLenght are
        /// shared by every instance and kept across calls. scanCount is reset to zero before each
        /// sweep, and the buffer is allocated with 1024 entries only when it is still null.
        /// </summary>
        private static Int32[] scan = null;
        private static Int32 scanCount;
        private static Int32 scanLenght;
        /// <summary>
        /// V of the scanline being processed. Compare(Int32, Int32) reads it, so it must be set
        /// before scan is sorted.
        /// </summary>
        double scanV;

        /// <summary>
        /// Split points collected by the first sweep, keyed by the sorted position of a segment's
        /// start point. First is how many points are in use, and Second is an array kept ordered by
        /// V, then U.
        /// </summary>
        private Dictionary<Int32, Pair<Int32, ParamUV[]>> newSegments;
        private Double tolSquared;
        private Double tol2Squared;
        /// <summary>
        /// Section plane, kept so SegmentPoint.Point and the polyline walk can evaluate UV
        /// parameters back to 3D points.
        /// </summary>
        internal IPlane plane;
        /// <summary>
        /// Current source entry and the scanned entry it is being compared with during a sweep.
        /// </summary>
        private SegmentPoint lsp;
        private SegmentPoint rsp;

        /// <summary>
        /// Appends a segment point index to scan, doubling the buffer first when it is full. For
        /// example, at 1024 used entries a new 2048-entry array receives the old contents before
        /// the index is stored.
        /// </summary>
        private static void AddScan(Int32 i)
        {
            for (; ; )
            {
                if (scanCount >= scanLenght)
                {
                    scanLenght *= 2;
                    Int32[] t = new Int32[scanLenght];
                    scan.CopyTo(t, 0);
                    scan = t;
                }
                scan[scanCount++] = i;
                break;
            }
        }

        /// <summary>
        /// Extracts section outline: a sorted collection of points, which define a body's intersection with a plane.
        /// </summary>
        /// <param name="bodyDisplay">BodyDisplay object to extract the outline from.</param>
        /// <param name="sectionPlane">Section Plane.</param>
        /// <param name="transform">Transform matrix from BodyDisplay to world space</param>
        /// <param name="polyList">A list of arrays of Point3D objects, each list representing a closed intersection outline.
        /// Point3D structs are in world space coordinates.</param>
        public static Boolean TryGetOutline(BodyDisplay bodyDisplay, IPlane sectionPlane, Matrix transform,
            out List<Point3D[]> polyList)
        {
            // A new instance per call keeps the per-run arrays apart. The static scan buffer and
            // the Display fields are still shared, and GetOutlineInternal reassigns the Display
            // fields.
            MeshSectionOutline msto = new MeshSectionOutline();
            return msto.GetOutlineInternal(bodyDisplay, sectionPlane, transform, out polyList);
        }

        /// <summary>
        /// Struct used as element of triangles to be sorted according to their location in the layout plane.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SegmentPoint
        {
            /// <summary>
            /// Instance whose points, segments and plane every property of this struct reads.
            /// GetOutlineInternal sets it before any segment point is created, so the properties
            /// only give meaningful results during a run.
            /// </summary>
            public static MeshSectionOutline Display;

            public Int32 PointIndex;       // Index of points array
            public Int32 OtherPointIndex;  // Index to the other point of the same segment
            public Int32 SegmentIndex;     // Index of segments array
            public Int16 Id;               // Identifies the segment end: 0 - start point, 1 - end point.
            public Int16 State;            // State: 0 - outside outlines, 1 - accepted point, 2 - discarded point.

            /// <summary>
            /// A new segment point always starts with State 0, which makes it a candidate start for
            /// the polyline walk.
            /// </summary>
            public SegmentPoint(Int32 id, Int32 pointIndex, Int32 otherPointIndex, Int32 segmentIndex, Int32 triangleIndex)
            {
                this.Id = (Int16)id;
                this.PointIndex = pointIndex;
                this.OtherPointIndex = otherPointIndex;
                this.SegmentIndex = segmentIndex;
                this.State = 0;
            }

            /// <summary>
            /// Both properties map the stored UV parameter back to a 3D point through
            /// plane.Evaluate.
            /// </summary>
            public Point3D Point { get { return Display.plane.Evaluate(Display.points[PointIndex]).Point; } }
            public Point3D OtherPoint { get { return Display.plane.Evaluate(Display.points[OtherPointIndex]).Point; } }

            /// <summary>
            /// Sorted position of this endpoint itself, read from its segment: Sp0 for a start
            /// point (Id 0) and Sp1 for an end point. Only valid after the remapping loop that
            /// follows each sort.
            /// </summary>
            public Int32 Index
            {
                get
                {
                    for (; ; )
                    {
                        if (Id != 0)
                            return Display.segments[SegmentIndex].Sp1;
                        return Display.segments[SegmentIndex].Sp0;
                    }
                }
            }

            /// <summary>
            /// Sorted position of the opposite endpoint of the same segment. The setter writes the
            /// opposite slot, so a start point updates Sp1 and an end point updates Sp0.
            /// </summary>
            public Int32 OtherIndex
            {
                get
                {
                    for (; ; )
                    {
                        if (Id != 0)
                            return Display.segments[SegmentIndex].Sp0;
                        return Display.segments[SegmentIndex].Sp1;
                    }
                }
                set
                {
                    for (; ; )
                    {
                        if (Id == 0)
                            Display.segments[SegmentIndex].Sp1 = value;
                        else
                            Display.segments[SegmentIndex].Sp0 = value;
                        break;
                    }
                }
            }

            /// <summary>
            /// Reading OtherIndex here requires Display to be set and a remap to have been done.
            /// </summary>
            public override string ToString()
            {
                for (; ; )
                {
                    return string.Format("Id:{0} P0:{1} P1:{2} Seg:{3} Other:{4} State:{5}",
                        Id, Display.points[PointIndex], Display.points[OtherPointIndex],
                        SegmentIndex, OtherIndex, State);
                }
            }
        }

        /// <summary>
        /// Segment is a structure storing data specific to segments, a pair of segment points.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Segment
        {
            public static MeshSectionOutline Display;

            /// <summary>
            /// Zero based index of the segment's start point in the sorted segment points.
            /// </summary>
            public Int32 Sp0;
            /// <summary>
            /// Sorted position of the segment's end point (Id 1), the counterpart of Sp0. Both stay
            /// -1 until the first remap after sorting.
            /// </summary>
            public Int32 Sp1;
            /// <summary>
            /// Visit count to detect temporary horizontal segments.
            /// </summary>
            public Int16 VisitCount;
            /// <summary>
            /// 1 when the two ends' V values differ by at most tol, else 0. Such segments begin a
            /// sweep with VisitCount -1, so visiting both ends leaves them at 1 rather than 2, and
            /// the sweeps retire them explicitly after comparing them on their own scanline.
            /// </summary>
            public Int16 Horizontal;

            /// <summary>
            /// Compute passes (-1, 1) for horizontal segments and (0, 0) otherwise. Split pieces
            /// copy both values from the segment they came from.
            /// </summary>
            public Segment(Int16 visitCount, Int16 horizontal)
            {
                this.VisitCount = visitCount;
                this.Horizontal = horizontal;
                this.Sp0 = -1;
                this.Sp1 = -1;
            }
        }

        /// <summary>
        /// Used to hold info about intersection points to be inserted in existing segments.
        /// </summary>
        public struct NewSegment
        {
            public Int32 Index;
            public ParamUV P;

            public NewSegment(Int32 index, ParamUV p)
            {
                this.Index = index;
                this.P = p;
            }
        }

        #region Geometric functions

        /// <summary>
        /// Tolerance test on the squared distance, so no square root is taken; d receives that
        /// squared distance. For example, points 3e-9 apart in U and 4e-9 in V give d = 2.5e-17,
        /// which passes against tolSquared = 1e-16.
        /// </summary>
        private static Boolean Equal(ParamUV p0, ParamUV p1, Double epsSq, out Double d)
        {
            Double du = p1.U - p0.U;
            Double dv = p1.V - p0.V;
            d = du * du + dv * dv;
            return d <= epsSq;
        }

        private static Boolean Equal(ParamUV p0, ParamUV p1)
        {
            return p0.U == p1.U && p0.V == p1.V;
        }

        /// <summary>
        /// Runs the whole pipeline on this instance and fills polyList. Returns true only when at
        /// least one polyline survives. With no crossing segments the sweeps are skipped, and the
        /// result is an empty list and false.
        /// </summary>
        private Boolean GetOutlineInternal(BodyDisplay bodyDisplay, IPlane sectionPlane, Matrix transform,
            out List<Point3D[]> polyList)
        {
            for (; ; )
            {
                // Created first so callers get an empty list, not null, when nothing crosses the
                // plane.
                polyList = new List<Point3D[]>();

                Point3D o = sectionPlane.Origin;
                Direction xdir = sectionPlane.Direction;

                // Squared tolerances let every distance test compare squared lengths.
                tolSquared = tol * tol;
                tol2Squared = tol2 * tol2;

                Double planeSize;
                // Counting pass. Only segmentCount is used; planeSize stays at Double.MaxValue
                // here and is overwritten by the fill pass.
                Compute(bodyDisplay, sectionPlane, o, xdir, transform, true, out segmentCount, out planeSize);
                if (segmentCount > 0)
                {
                    // Point, Index and the other struct properties read these static references,
                    // so they are set before any segment point is created or read.
                    SegmentPoint.Display = this;
                    Segment.Display = this;
                    plane = sectionPlane;

                    // Each segment owns two points and two segment points, so the three arrays are
                    // sized exactly from the count. The fill pass must produce the same count,
                    // which holds because it uses the same arguments and tol is not changed
                    // between the two passes.
                    segmentPointCount = 2 * segmentCount;
                    pointCount = segmentPointCount;
                    points = new ParamUV[pointCount];
                    segments = new Segment[segmentCount];
                    segmentPoints = new SegmentPoint[pointCount];

                    // Fill pass. It writes points, segments and segmentPoints, and returns
                    // planeSize, the UV length of the shortest segment.
                    Compute(bodyDisplay, sectionPlane, o, xdir, transform, false, out segmentCount, out planeSize);

                    // Adjust tol, if necessary.
                    if (planeSize < 0.0001 && planeSize / 2.0f < tol)
                    {
                        // When the shortest segment is under 0.0001 units, tol drops to half its
                        // length if that is smaller. For example, a shortest length of 1e-9 gives
                        // tol 5e-10 and tolSquared 2.5e-19, so the two ends of that segment, 4
                        // tol² apart in squared distance, are never treated as equal. Both Compute
                        // passes have already run with the original tol.
                        tol = planeSize / 2.0f;
                        tolSquared = tol * tol;
                    }

                    // Sort segmentPoints.
                    Array.Sort(segmentPoints, 0, segmentPointCount, this);

                    // Map original segmentPoints to their new indices
                    for (Int32 i = 0; i < segmentPointCount; i++)
                    {
                        // After sorting, each segment records where its endpoints now lie.
                        // SegmentPoint.Index and OtherIndex depend on this, so a sort without this
                        // remap would leave them pointing at old positions.
                        SegmentPoint sp = segmentPoints[i];
                        if (sp.Id == 0)
                            segments[sp.SegmentIndex].Sp0 = i;
                        else
                            segments[sp.SegmentIndex].Sp1 = i;
                    }

                    #region Purge collinear segments
                    // Becomes true when any comparison found a near duplicate, a collinear touch
                    // or a crossing. Only then are the split step and the second sort run.
                    Boolean pointsAdded = false;
                    newSegments = new Dictionary<Int32, Pair<Int32, ParamUV[]>>();

                    // The buffer is kept between calls, so an earlier run's possibly larger buffer
                    // is reused as is.
                    if (scan == null)
                    {
                        scan = new Int32[1024];
                        scanLenght = 1024;
                    }

                    // First sweep. Each outer iteration takes one scanline: every segment point
                    // whose V is within tol above the first point's V. Visiting a point increments
                    // its segment's VisitCount, so a non-horizontal segment reaches 1 at its start
                    // and 2 at its end, which retires it. Start points are appended to scan.
                    scanCount = 0;
                    SegmentPoint csp;           // Current segment point
                    for (Int32 i = 0; i < segmentPointCount; )
                    {
                        csp = segmentPoints[i];
                        // The group extends while points stay within scanV + tol. With tol 1e-8,
                        // points at V = 2.0 and 2.000000005 share a scanline, but one at
                        // 2.00000002 starts the next.
                        scanV = points[csp.PointIndex].V;

                        // Length of scan before this group. If the group holds only end points,
                        // nothing is sorted or truncated, so retired entries stay in scan until a
                        // later group adds a start point.
                        Int32 p = scanCount;
                        do
                        {
                            segments[csp.SegmentIndex].VisitCount++;
                            if (csp.Id == 0)
                                AddScan(i);

                            i++;
                            if (i >= segmentPointCount)
                                break;
                            csp = segmentPoints[i];
                        }
                        while (points[csp.PointIndex].V <= scanV + tol); // Loop to collect segments along current scanline

                        if (p < scanCount)      // If at least one start point collected on current scanline
                        {
                            // Sorting with Compare(Int32, Int32) orders active entries left to
                            // right by their U on scanline scanV, and moves entries whose segments
                            // have VisitCount above 1 behind them.
                            Array.Sort(scan, 0, scanCount, this);
                            Int32 j = 0;        // Index of source point in 'scan'. Actual source point index is scan[j].

                            // The first entry is the leftmost active segment. If it is already
                            // retired, the while loop below does not run.
                            lsp = segmentPoints[scan[j]];

                            // Loop to evaluate all source pionts on current scanline
                            // Break out when inspected segment is visited for the second time or
                            // start position of scanned segment is greater than end position of inspected segment
                            // and there are no segments to left of the inspected segment
                            // (compare source and scanned segments)

                            // Compare all segments covered by the current source segment and 
                            // detect overlaps.

                            while (segments[lsp.SegmentIndex].VisitCount != 2)
                            {
                                // VisitCount 3 marks a segment found to duplicate another. Here it
                                // is only retired to 2 and never compared again.
                                if (segments[lsp.SegmentIndex].VisitCount != 3)
                                {
                                    // pred is the source segment's largest U plus tol. Scanned
                                    // entries come in left-to-right order, so the first one that
                                    // is retired, or whose smallest U (preg) exceeds pred, ends
                                    // the inner loop. For example, a source spanning U 1 to 3 is
                                    // compared with an entry spanning 2.5 to 4, but the loop stops
                                    // at one starting at 3.1.
                                    Double pred = points[lsp.PointIndex].U + tol;
                                    if (pred < points[lsp.OtherPointIndex].U)
                                        pred = points[lsp.OtherPointIndex].U + tol;
                                    for (Int32 k = j + 1; k < scanCount; k++)
                                    {
                                        rsp = segmentPoints[scan[k]];
                                        if (segments[rsp.SegmentIndex].VisitCount != 3)
                                        {
                                            Double preg = points[rsp.PointIndex].U;
                                            if (preg > points[rsp.OtherPointIndex].U)
                                                preg = points[rsp.OtherPointIndex].U;

                                            if (segments[rsp.SegmentIndex].VisitCount == 2 || preg > pred)
                                                break;

                                            // CheckIntersection records split points in
                                            // newSegments and may mark the scanned segment as a
                                            // duplicate. It never changes points, so later
                                            // comparisons in this sweep still see the unsplit
                                            // segments.
                                            Boolean added = CheckIntersection(lsp, rsp);
                                            pointsAdded |= added;
                                        }
                                    }
                                    // Horizontal segments are compared only on their own scanline
                                    // and then retired, because visiting their ends alone leaves
                                    // VisitCount at 1.
                                    if (segments[lsp.SegmentIndex].Horizontal == 1 || segments[lsp.SegmentIndex].VisitCount == 3)
                                        segments[lsp.SegmentIndex].VisitCount = 2;
                                }
                                else
                                    segments[lsp.SegmentIndex].VisitCount = 2;

                                // The loop stops at the first entry whose segment is retired,
                                // which the sort placed after all active ones.
                                j++;
                                if (j >= scanCount)
                                    break;
                                lsp = segmentPoints[scan[j]];
                            }

                            // Truncating scan to j drops every entry from the first retired one
                            // onward, keeping the entries compared on this scanline.
                            scanCount = j;
                        }
                    }

                    // Split step. A recorded segment with k split points becomes k + 1 pieces: the
                    // original keeps its start and now ends at the first split point, and k new
                    // segments are appended.
                    if (pointsAdded)
                    {
                        if (newSegments.Count > 0)
                        {
                            Int32 np = 0;
                            foreach (KeyValuePair<Int32, Pair<Int32, ParamUV[]>> kvp in newSegments)
                            {
                                // Each split point adds one segment and therefore two points. For
                                // example, two split points on one segment add 4 points and 2
                                // segments.
                                np += kvp.Value.First * 2;
                            }
                            if (np > 0)
                            {
                                // Grow arrays
                                ParamUV[] _points = new ParamUV[segmentPointCount + np];
                                // All three arrays grow by exactly the computed amount before any
                                // new entry is written, so the appends below stay within bounds.
                                points.CopyTo(_points, 0);
                                points = _points;

                                SegmentPoint[] _segmentPoints = new SegmentPoint[segmentPointCount + np];
                                segmentPoints.CopyTo(_segmentPoints, 0);
                                segmentPoints = _segmentPoints;

                                Segment[] _segments = new Segment[segmentCount + np / 2];
                                segments.CopyTo(_segments, 0);
                                segments = _segments;

                                foreach (KeyValuePair<Int32, Pair<Int32, ParamUV[]>> kvp in newSegments)
                                {
                                    // Keys are sorted positions of start points, because
                                    // CheckIntersection only receives entries from scan, which
                                    // holds start points only. Their split points follow V, then U
                                    // order, moving away from that lower start.
                                    SegmentPoint _csp = segmentPoints[kvp.Key]; // current segment point
                                    ParamUV[] _puv = kvp.Value.Second;          // Collection of points to be added

                                    // The original end is saved and replaced by the first split
                                    // point. This shortens the existing segment in place, because
                                    // both of its segment points refer to these same two point
                                    // indices.
                                    ParamUV _temp = points[_csp.OtherPointIndex];
                                    points[_csp.OtherPointIndex] = _puv[0];

                                    Segment _cs = segments[_csp.SegmentIndex];
                                    // New pieces copy the original's VisitCount and Horizontal.
                                    // The outline sweep later resets VisitCount from Horizontal.
                                    Int32 vc = _cs.VisitCount;
                                    Int32 hr = _cs.Horizontal;
                                    Int32 p = 0;
                                    // Builds pieces between consecutive split points. For example,
                                    // split points s0, s1 and s2 give s0-s1 and s1-s2 here, and
                                    // the piece from s2 to the saved end is added after the loop.
                                    while (p + 1 < kvp.Value.First)
                                    {
                                        points[pointCount++] = _puv[p++];
                                        points[pointCount++] = _puv[p];
                                        segments[segmentCount++] = new Segment((Int16)vc, (Int16)hr);
                                        // Each piece follows the layout from Compute: the start
                                        // segment point refers to the earlier of its two points,
                                        // and the end segment point to the later one.
                                        segmentPoints[segmentPointCount++] = new SegmentPoint(0,
                                            pointCount - 2, pointCount - 1, segmentCount - 1, -1);
                                        segmentPoints[segmentPointCount++] = new SegmentPoint(1,
                                            pointCount - 1, pointCount - 2, segmentCount - 1, -1);
                                    }
                                    points[pointCount++] = _puv[p];
                                    points[pointCount++] = _temp;
                                    segments[segmentCount++] = new Segment((Int16)vc, (Int16)hr);
                                    segmentPoints[segmentPointCount++] = new SegmentPoint(0,
                                        pointCount - 2, pointCount - 1, segmentCount - 1, -1);
                                    segmentPoints[segmentPointCount++] = new SegmentPoint(1,
                                        pointCount - 1, pointCount - 2, segmentCount - 1, -1);
                                }
                            }
                        }

                        // Sort segmentPoints.
                        Array.Sort(segmentPoints, 0, segmentPointCount, this);

                        // Map original segmentPoints to their new indices
                        for (Int32 i = 0; i < segmentPointCount; i++)
                        {
                            // Remap after the second sort. Segment points with State above 0, the
                            // duplicates marked by CheckIntersection, sort after all others, so
                            // the new pieces fall into position order while the duplicates collect
                            // at the end.
                            SegmentPoint sp = segmentPoints[i];
                            if (sp.Id == 0)
                                segments[sp.SegmentIndex].Sp0 = i;
                            else
                                segments[sp.SegmentIndex].Sp1 = i;
                        }
                    }
                    #endregion

                    #region Find outline

                    // Second sweep. VisitCount is reset, so horizontal segments start at -1 and
                    // others at 0. The same scanline grouping and ordering as in the first sweep
                    // is then repeated over the split segments.
                    scanCount = 0;
                    for (Int32 s = 0; s < segmentCount; s++)
                        segments[s].VisitCount = (Int16)(segments[s].Horizontal == 1 ? -1 : 0);
                    for (Int32 i = 0; i < segmentPointCount; )
                    {
                        csp = segmentPoints[i];
                        scanV = points[csp.PointIndex].V;

                        Int32 p = scanCount;
                        do
                        {
                            segments[csp.SegmentIndex].VisitCount++;
                            if (csp.Id == 0)
                                AddScan(i);

                            i++;
                            if (i >= segmentPointCount)
                                break;
                            csp = segmentPoints[i];
                        }
                        while (points[csp.PointIndex].V <= scanV + tol); // Loop to collect segments along current scanline

                        if (p < scanCount)      // If at least one start point collected on current scanline
                        {
                            Array.Sort(scan, 0, scanCount, this);
                            Int32 j = 0;        // Index of source point in 'scan'. Actual source point index is scan[j].

                            lsp = segmentPoints[scan[j]];

                            // Loop to evaluate all source pionts on current scanline
                            // Break out when inspected segment is visited for the second time or
                            // start position of scanned segment is greater than end position of inspected segment
                            // and there are no segments to left of the inspected segment
                            // (compare source and scanned segments)

                            // Compare all segments covered by the current source segment and 
                            // detect overlaps.

                            while (segments[lsp.SegmentIndex].VisitCount != 2)
                            {
                                // p00 and p01 are the source segment's start and end. A scanned
                                // segment whose start and end both lie within tol of them is an
                                // overlapping copy.
                                ParamUV p00 = points[lsp.PointIndex];
                                ParamUV p01 = points[lsp.OtherPointIndex];
                                if (segments[lsp.SegmentIndex].VisitCount != 3)
                                {
                                    Double pred = points[lsp.PointIndex].U + tol;
                                    if (pred < points[lsp.OtherPointIndex].U)
                                        pred = points[lsp.OtherPointIndex].U + tol;
                                    for (Int32 k = j + 1; k < scanCount; k++)
                                    {
                                        rsp = segmentPoints[scan[k]];
                                        if (segments[rsp.SegmentIndex].VisitCount != 3)
                                        {
                                            Double preg = points[rsp.PointIndex].U;
                                            if (preg > points[rsp.OtherPointIndex].U)
                                                preg = points[rsp.OtherPointIndex].U;

                                            if (segments[rsp.SegmentIndex].VisitCount == 2 || preg > pred)
                                                break;

                                            ParamUV p10 = points[rsp.PointIndex];
                                            ParamUV p11 = points[rsp.OtherPointIndex];
                                            Double d;
                                            if (Equal(p00, p10, tolSquared, out d) &&
                                                Equal(p01, p11, tolSquared, out d))
                                            {
                                                // Both endpoints of the copy get State 2
                                                // (discarded), so the walk never starts from them
                                                // and its neighbour searches skip them. The source
                                                // segment stays usable.
                                                segmentPoints[scan[k]].State = 2;
                                                segmentPoints[rsp.OtherIndex].State = 2;
                                            }

                                        }
                                    }
                                    if (segments[lsp.SegmentIndex].Horizontal == 1 || segments[lsp.SegmentIndex].VisitCount == 3)
                                        segments[lsp.SegmentIndex].VisitCount = 2;
                                }
                                else
                                    segments[lsp.SegmentIndex].VisitCount = 2;

                                j++;
                                if (j >= scanCount)
                                    break;
                                lsp = segmentPoints[scan[j]];
                            }

                            scanCount = j;
                        }
                    }

                    // Find outline polylines
                    List<Point3D> poly = new List<Point3D>(pointCount / 2 + 1);
                    // Every segment point still at State 0 starts a new polyline. The walk marks
                    // each point it passes with State 1, so later iterations of this loop skip
                    // points already walked.
                    for (Int32 i = 0; i < segmentPointCount; i++)
                    {
                        Int32 index0 = i;
                        SegmentPoint curr = segmentPoints[index0];
                        if (curr.State == 0)
                        {
                            // Accumulates the shoelace cross terms of consecutive UV points. A
                            // polyline whose sum is exactly zero is dropped at the end; for
                            // example, one running from (0,0) to (1,0) gives 0*0 - 1*0 = 0.
                            Double area = 0.0f;
                            ParamUV pt = points[curr.PointIndex];
                            Point3D pt3d = plane.Evaluate(pt).Point;
                            poly.Add(pt3d);
                            while (true)
                            {
                                // Taking a segment: the current point is marked visited, and the
                                // walk moves to the opposite endpoint through OtherIndex.
                                segmentPoints[index0].State = 1;
                                index0 = curr.OtherIndex;
                                ParamUV ot = points[curr.OtherPointIndex];
                                Point3D ot3d = plane.Evaluate(ot).Point;
                                // A point is added only when its 3D position differs from the
                                // previous one, so zero-length steps add neither a repeated vertex
                                // nor an area term.
                                if (pt3d != ot3d)
                                {
                                    area += pt.U * ot.V - ot.U * pt.V;
                                    poly.Add(ot3d);
                                    pt = ot;
                                    pt3d = ot3d;
                                }

                                // Looks among sorted neighbours for segment points at the same
                                // place as ot, first backwards and then forwards. Each search
                                // stops once V leaves ot.V ± tol and skips discarded points. otc
                                // counts the coincident points found: a second one means a fork,
                                // and dstIndex is the unvisited one to continue with.
                                Int32 ii = index0;
                                Int32 dstIndex = -1;
                                Int32 otc = 0;
                                while (--ii > 0)
                                {
                                    SegmentPoint sp = segmentPoints[ii];
                                    if (sp.State == 2)
                                        continue;
                                    ParamUV puv = points[sp.PointIndex];
                                    if (puv.V < ot.V - tol || puv.V > ot.V + tol)
                                        break;
                                    Double d;
                                    if (Equal(puv, ot, tolSquared, out d))
                                    {
                                        if (++otc > 1)
                                            break;
                                        if (sp.State == 0)
                                            dstIndex = ii;
                                    }
                                }
                                // The forward search runs only when the backward one found at most
                                // one match, and it adds to the same count.
                                if (otc < 2)
                                {
                                    ii = index0;
                                    while (++ii < segmentPointCount)
                                    {
                                        SegmentPoint sp = segmentPoints[ii];
                                        if (sp.State == 2)
                                            continue;
                                        ParamUV puv = points[sp.PointIndex];
                                        if (puv.V < ot.V - tol || puv.V > ot.V + tol)
                                            break;
                                        Double d;
                                        if (Equal(puv, ot, tolSquared, out d))
                                        {
                                            if (++otc > 1)
                                                break;
                                            if (sp.State != 1)
                                                dstIndex = ii;
                                        }
                                    }
                                }
                                // The arrival point is also marked, so a later search cannot step
                                // back into the segment just taken.
                                segmentPoints[index0].State = 1;

                                // Fork: more than one continuation at ot. The walk then tries to
                                // grow the polyline from its start instead. It does so only when
                                // the start's sorted neighbour i + 1 is unvisited, and when
                                // exactly one non-discarded point within tol of the start is found
                                // forward of i and it is unvisited. Otherwise the polyline ends
                                // open.
                                if (otc > 1)
                                {
                                    if (segmentPoints[i + 1].State != 0)
                                        break;
                                    ii = i;
                                    otc = 0;
                                    dstIndex = -1;
                                    // start_puv is the first point of this polyline. The search
                                    // runs only forward from i, with the same V band and tolerance
                                    // as the neighbour searches.
                                    ParamUV start_puv = points[segmentPoints[i].PointIndex];

                                    while (++ii < segmentPointCount)
                                    {
                                        SegmentPoint sp = segmentPoints[ii];
                                        if (sp.State == 2)
                                            continue;
                                        ParamUV puv = points[sp.PointIndex];
                                        if (puv.V < start_puv.V - tol || puv.V > start_puv.V + tol)
                                            break;
                                        Double d;
                                        if (Equal(start_puv, puv, tolSquared, out d))
                                        {
                                            if (++otc > 1)
                                            {
                                                dstIndex = -1;
                                                break;
                                            }
                                            if (sp.State != 1)
                                                dstIndex = ii;
                                        }
                                    }

                                    // Exit loop if open
                                    if (dstIndex <= -1)
                                        break;

                                    // continue on the opposite direction if there's a fork
                                    for (Int32 k = poly.Count - 1, j = 0; k > j; k--, j++)
                                    {
                                        // Reverses in place by swapping from both ends toward the
                                        // middle, so the former start becomes the end. The walk
                                        // then resumes at i + 1, the point right after the start,
                                        // with pt set to its position, so appending continues on
                                        // the other side.
                                        Point3D t = poly[j];
                                        poly[j] = poly[k];
                                        poly[k] = t;
                                    }
                                    index0 = i + 1;
                                    curr = segmentPoints[index0];
                                    pt = points[curr.PointIndex];
                                    pt3d = plane.Evaluate(pt).Point;
                                }
                                else if (dstIndex < 0)
                                {
                                    // exit loop if outline is open.
                                    if (segmentPoints[i + 1].State != 0)
                                        break;
                                    // Dead end without a fork: no unvisited point continues at ot.
                                    // The same start-side check as for a fork decides whether the
                                    // polyline can still grow from its start or ends open here.
                                    ii = i;
                                    otc = 0;
                                    dstIndex = -1;
                                    ParamUV jumpp = points[segmentPoints[i].PointIndex];

                                    while (++ii < segmentPointCount)
                                    {
                                        SegmentPoint sp = segmentPoints[ii];
                                        if (sp.State == 2)
                                            continue;
                                        ParamUV puv = points[sp.PointIndex];
                                        if (puv.V < jumpp.V - tol || puv.V > jumpp.V + tol)
                                            break;
                                        Double d;
                                        if (Equal(jumpp, puv, tolSquared, out d))
                                        {
                                            if (++otc > 1)
                                            {
                                                dstIndex = -1;
                                                break;
                                            }
                                            if (sp.State != 1)
                                                dstIndex = ii;
                                        }
                                    }

                                    // exit loop if outline is open.
                                    if (dstIndex <= -1)
                                        break;

                                    for (Int32 k = poly.Count - 1, j = 0; k > j; k--, j++)
                                    {
                                        Point3D t = poly[j];
                                        poly[j] = poly[k];
                                        poly[k] = t;
                                    }
                                    index0 = i + 1;
                                    curr = segmentPoints[index0];
                                    pt = points[curr.PointIndex];
                                    pt3d = plane.Evaluate(pt).Point;
                                }
                                else // Continue loop on 'point join' segment points.
                                {
                                    // Exactly one unvisited continuation: the walk jumps to it and
                                    // takes its segment on the next iteration.
                                    index0 = dstIndex;
                                    curr = segmentPoints[index0];
                                }
                            }
                            VisualDebug.Clear();
                            // A polyline is kept only with at least two points and a nonzero area
                            // sum. It is copied to an array so poly can be cleared and reused.
                            if (poly.Count > 1 && area != 0.0f)
                            {
                                Point3D[] pol = new Point3D[poly.Count];
                                poly.CopyTo(pol);
                                polyList.Add(pol);
                            }
                            poly.Clear();
                        }
                    }

                    // The working arrays are dropped once all polylines are built; only polyList
                    // is used from here on.
                    points = null;
                    segmentPoints = null;
                    segments = null;

                    #endregion
                }

                // Combine outline polylines if possible
                if (polyList.Count > 1)
                {
                    // Joining pass. For each open polyline, later open polylines are searched for
                    // an end near its first point (fam) and one near its last point (sec). Index 0
                    // means none was found, which is unambiguous because candidates j start above
                    // i. After a merge, i is decremented so the grown polyline is examined again.
                    for (Int32 i = 0; i < polyList.Count; i++)
                    {
                        // Find two polylines with the exact same endpoints
                        Point3D[] poly0 = polyList[i];
                        Point3D poly0p0 = poly0[0];
                        Point3D poly0p1 = poly0[poly0.Length - 1];

                        // Closed polylines, whose first and last points are equal, take no part in
                        // joining.
                        if (poly0p0 == poly0p1)
                            continue;

                        Int32 famIndex = 0;
                        Boolean famLast = false;
                        Int32 secIndex = 0;
                        Boolean secLast = false;
                        // Best squared gaps found so far. Only gaps below tol2Squared are
                        // considered.
                        Double famMinDist = Double.MaxValue;
                        Double secMinDist = Double.MaxValue;

                        for (Int32 j = i + 1; j < polyList.Count; j++)
                        {
                            Point3D[] poly1 = polyList[j];
                            Point3D poly1p0 = poly1[0];
                            Point3D poly1p1 = poly1[poly1.Length - 1];
                            if (poly1p0 == poly1p1)
                                continue;
                            // v00p00 and v01p00 measure from poly0's first point to poly1's first
                            // and last points. v00p01 and v01p01 measure from poly0's last point
                            // to the same two points.
                            Double v00p00 = new Vector(poly0p0, poly1p0).MagnitudeSquared;
                            Double v01p00 = new Vector(poly0p0, poly1p1).MagnitudeSquared;
                            Double v00p01 = new Vector(poly0p1, poly1p0).MagnitudeSquared;
                            Double v01p01 = new Vector(poly0p1, poly1p1).MagnitudeSquared;

                            // A candidate must be closer than tol2 and closer than any earlier
                            // candidate, and that same end of poly1 must not also lie within tol
                            // of poly0's other end. A gap above tol selects j. A gap within tol
                            // still lowers famMinDist but clears the choice to 0. With tol2Squared
                            // 1e-8, a gap of 1e-5 (squared 1e-10) selects j. famLast means poly1's
                            // first point is the one that matches.
                            if (v00p00 < tol2Squared && v00p00 < famMinDist && v00p01 > tolSquared)
                            {
                                famMinDist = v00p00;
                                if (v00p00 > tolSquared)
                                {
                                    famIndex = j;
                                    famLast = true;
                                }
                                else
                                    famIndex = 0;
                            }
                            // Same test with poly1's last point meeting poly0's first point; in
                            // that case poly1 later goes in front unreversed.
                            if (v01p00 < tol2Squared && v01p00 < famMinDist && v01p01 > tolSquared)
                            {
                                famMinDist = v01p00;
                                if (v01p00 > tolSquared)
                                {
                                    famIndex = j;
                                    famLast = false;
                                }
                                else
                                    famIndex = 0;
                            }
                            // The sec tests do the same for poly0's last point. secLast false
                            // means poly1 is appended as is; true means it is appended reversed.
                            if (v00p01 < tol2Squared && v00p01 < secMinDist && v00p00 > tolSquared)
                            {
                                secMinDist = v00p01;
                                if (v00p01 > tolSquared)
                                {
                                    secIndex = j;
                                    secLast = false;
                                }
                                else
                                    secIndex = 0;
                            }
                            if (v01p01 < tol2Squared && v01p01 < secMinDist && v01p00 > tolSquared)
                            {
                                secMinDist = v01p01;
                                if (v01p01 > tolSquared)
                                {
                                    secIndex = j;
                                    secLast = true;
                                }
                                else
                                    secIndex = 0;
                            }
                        }
                        #region Resolve conflicts
                        // When the same polyline is best at both ends, only the closer join is
                        // kept. An exact tie keeps neither, because that polyline can be merged
                        // and removed only once.
                        if (famIndex == secIndex && famIndex != 0)
                        {
                            if (famMinDist < secMinDist)
                                secIndex = 0;
                            else if (secMinDist < famMinDist)
                                famIndex = 0;
                            else
                                famIndex = secIndex = 0;
                        }
                        #endregion
                        if (famIndex != 0) // Found an adequate polyline to merge with
                        {
                            // Prepending leaves poly0's last point unchanged, and the sec match
                            // was measured against that point, so both merges can be done in one
                            // visit.
                            Point3D[] poly1 = polyList[famIndex];
                            Int32 index = 0;
                            Point3D[] _poly0;
                            if (famLast) // place the new polyline at the end of current.
                            {
                                Int32 j = 0;
                                Int32 k = poly1.Length;
                                // With famLast, poly1 is copied backwards, so its first point
                                // lands next to poly0's first. When those two are exactly equal,
                                // poly1[0] is skipped to avoid a repeated vertex. For example,
                                // poly0 [A, B] and poly1 [A, C] give [C, A, B].
                                if (poly1[0] == poly0[0])
                                {
                                    k--;
                                    j = 1;
                                }
                                _poly0 = new Point3D[poly0.Length + k];
                                for (Int32 _k = poly1.Length - 1; _k >= j; _k--)
                                    _poly0[index++] = poly1[_k];
                                for (Int32 _j = 0; _j < poly0.Length; _j++)
                                    _poly0[index++] = poly0[_j];
                            }
                            else
                            {
                                // Otherwise poly1 is copied forwards in front, dropping its last
                                // point when it equals poly0's first. For example, [C, A] and [A,
                                // B] give [C, A, B].
                                Int32 j = poly1.Length;
                                if (poly1[poly1.Length - 1] == poly0[0])
                                    j--;
                                _poly0 = new Point3D[poly0.Length + j];
                                for (Int32 k = 0; k < j; k++)
                                    _poly0[index++] = poly1[k];
                                for (Int32 k = 0; k < poly0.Length; k++)
                                    _poly0[index++] = poly0[k];
                            }
                            poly0 = polyList[i] = _poly0;
                            // poly1 is removed by moving the last polyline into its slot and
                            // dropping the last entry, so list order is not kept. If sec pointed
                            // at that last polyline, it now lives at famIndex.
                            if (famIndex < polyList.Count - 1)
                            {
                                polyList[famIndex] = polyList[polyList.Count - 1];
                                if (secIndex == polyList.Count - 1)
                                    secIndex = famIndex;
                            }
                            polyList.RemoveAt(polyList.Count - 1);
                        }

                        if (secIndex != 0) // Found an adequate polyline to merge with
                        {
                            Point3D[] poly1 = polyList[secIndex];

                            Int32 index = 0;
                            Point3D[] _poly0;
                            // With secLast, poly1 is appended backwards, dropping its last point
                            // when it equals poly0's last. For example, [A, B] and [C, B] give [A,
                            // B, C].
                            if (secLast)
                            {
                                Int32 j = poly1.Length;
                                if (poly0[poly0.Length - 1] == poly1[poly1.Length - 1])
                                    j--;
                                _poly0 = new Point3D[poly0.Length + j];
                                for (Int32 k = 0; k < poly0.Length; k++)
                                    _poly0[index++] = poly0[k];
                                for (Int32 k = j - 1; k >= 0; k--)
                                    _poly0[index++] = poly1[k];
                            }
                            else
                            {
                                // Otherwise poly1 is appended forwards, skipping its first point
                                // when it equals poly0's last. For example, [A, B] and [B, C] give
                                // [A, B, C].
                                Int32 j = poly1.Length;
                                Int32 k = 0;
                                if (poly0[poly0.Length - 1] == poly1[0])
                                {
                                    j--;
                                    k = 1;
                                }
                                _poly0 = new Point3D[poly0.Length + j];
                                for (Int32 l = 0; l < poly0.Length; l++)
                                    _poly0[index++] = poly0[l];
                                for (; k < poly1.Length; k++)
                                    _poly0[index++] = poly1[k];
                            }
                            // A three-point result that starts and ends at the same point runs out
                            // along one segment and back, so it is reduced to its two distinct
                            // points.
                            if (_poly0.Length == 3 && _poly0[0] == _poly0[2])
                                _poly0 = new Point3D[] { _poly0[0], _poly0[1] };
                            poly0 = polyList[i] = _poly0;

                            // Same swap-with-last removal as for the fam merge.
                            if (secIndex < polyList.Count - 1)
                                polyList[secIndex] = polyList[polyList.Count - 1];
                            polyList.RemoveAt(polyList.Count - 1);
                        }

                        // When no merge happened and the polyline is still open, a polyline of at
                        // least four points whose ends are within tol2 is closed by repeating its
                        // first point.
                        if (famIndex != 0 || secIndex != 0)
                            i--;
                        else if (poly0[0] != poly0[poly0.Length - 1])
                        {
                            Int32 ii = poly0.Length - 1;
                            if (ii > 2)
                            {
                                // For example, ends 5e-5 apart give 2.5e-9, below tol2Squared =
                                // 1e-8, so a copy one point longer that ends at poly0[0] replaces
                                // it.
                                if (new Vector(poly0[0], poly0[ii]).MagnitudeSquared < tol2Squared)
                                {
                                    ii++;
                                    Point3D[] temp = new Point3D[ii + 1];
                                    poly0.CopyTo(temp, 0);
                                    temp[ii] = poly0[0];
                                    polyList[i] = temp;
                                }
                            }
                        }
                    }
                }
                // True when at least one outline was produced; polyList is filled either way.
                return polyList.Count > 0;
            }
        }

        /// <summary>
        /// Compares a source and a scanned segment, each given by its start point, so A0 and B0 are
        /// the lower ends (by V, then U), as Compute laid them out. It checks, in order, for a
        /// near-duplicate pair, for endpoints lying on the other segment, and for a proper
        /// crossing, and records split points through Split. Returns true when any of these is
        /// found. Only segment states change here, never points.
        /// </summary>
        private Boolean CheckIntersection(SegmentPoint a, SegmentPoint b)
        {
            for (; ; )
            {
                Boolean found = false;

                ParamUV A0, A1, B0, B1;
                A0 = points[a.PointIndex];
                A1 = points[a.OtherPointIndex];
            
                B0 = points[b.PointIndex];
                B1 = points[b.OtherPointIndex];

                Double dist;
                // A near duplicate has both ends within tol of a's ends. b's segment points then
                // get State 1, so the second sort moves them last, and VisitCount 3 makes the rest
                // of the sweep skip that segment.
                if (Equal(A0, B0, tolSquared, out dist) && Equal(A1, B1, tolSquared, out dist))
                {
                    segmentPoints[b.Index].State = 1;
                    segmentPoints[b.OtherIndex].State = 1;
                    segments[b.SegmentIndex].VisitCount = 3;
                    found = true;
                }

                // Check for collinearity
                bool split;
                // Each Contains call tests whether one segment's endpoint lies on the other
                // segment within tol. split is set only when that endpoint's foot is more than tol
                // inside the segment, so a touch near an end records no split point but still
                // counts as found.
                ParamUV collinear = new ParamUV();
                if (Contains(A0, A1, B0, ref collinear, out split))
                {
                    if (split)
                        Split(a, B0, true);
                    found = true;
                }
                if (Contains(A0, A1, B1, ref collinear, out split))
                {
                    if (split)
                        Split(a, B1, true);
                    found = true;
                }
                if (Contains(B0, B1, A0, ref collinear, out split))
                {
                    if (split)
                        Split(b, A0, true);
                    found = true;
                }
                if (Contains(B0, B1, A1, ref collinear, out split))
                {
                    if (split)
                        Split(b, A1, true);
                    found = true;
                }

                // A proper crossing is looked for only when nothing else was found. The cases
                // depend on which segment starts lower in V. Each checks that the other segment's
                // ends lie on opposite sides of the lower one within their shared V range, then
                // solves for the crossing along one segment and splits both there.
                if (!found)
                {
                    #region Segment intersection by plane projection
                    // a starts lower. B0 must lie below a's end in V. The three sub-cases differ
                    // in where b ends relative to A1.V.
                    if (A0.V < B0.V)
                    {
                        if (B0.V < A1.V)
                        {
                            // b's V range lies inside a's, so a's U at B0.V and at B1.V is
                            // compared with b's ends. For example, a (0,0)-(2,2) and b
                            // (2,0.5)-(0,1.5) give d0 = -1.5 and d1 = 1.5, then d = 3 / 6 = 0.5
                            // along b, and the crossing (1, 1).
                            if (B1.V < A1.V)
                            {
                                Double dv = A1.V - A0.V;
                                Double du = A1.U - A0.U;
                                Double iu = A0.U + ((B0.V - A0.V) / dv) * du;
                                Double iu2 = A0.U + ((B1.V - A0.V) / dv) * du;
                                Double d0 = iu - B0.U;
                                Double d1 = iu2 - B1.U;
                                if ((d0 > 0.0f && d1 < 0.0f) || (d0 < 0.0f && d1 > 0.0f))
                                {
                                    Double d;
                                    Double dub = B1.U - B0.U;
                                    Double dvb = B1.V - B0.V;
                                    // d is the fraction along b from B0 to B1: the cross product
                                    // of (B0 - A0) with a's direction, divided by the cross
                                    // product of a's direction with b's. When a has constant U, d
                                    // comes from U alone as (A0.U - B0.U) / dub.
                                    if (du == 0.0f)
                                        d = (A0.U - B0.U) / dub;
                                    else
                                    {
                                        d = (B0.U - A0.U) * dv - (B0.V - A0.V) * du;
                                        d /= dvb * du - dub * dv;
                                    }
                                    ParamUV point = new ParamUV(B0.U + d * dub, B0.V + d * dvb);
                                    Split(a, point, true);
                                    Split(b, point, true);
                                    found = true;
                                }
                            }
                            else if (B1.V == A1.V)
                            {
                                // Both segments end at the same V. A crossing needs different U
                                // there, and the sign test uses the two end points directly.
                                if (B1.U != A1.U)
                                {
                                    Double dv = A1.V - A0.V;
                                    Double du = A1.U - A0.U;
                                    Double iu = A0.U + ((B0.V - A0.V) / dv) * du;
                                    Double d0 = iu - B0.U;
                                    Double d1 = A1.U - B1.U;
                                    if ((d0 > 0.0f && d1 < 0.0f) || (d0 < 0.0f && d1 > 0.0f))
                                    {
                                        Double d;
                                        Double dub = B1.U - B0.U;
                                        Double dvb = B1.V - B0.V;
                                        if (du == 0.0f)
                                            d = (A0.U - B0.U) / dub;
                                        else
                                        {
                                            d = (B0.U - A0.U) * dv - (B0.V - A0.V) * du;
                                            d /= dvb * du - dub * dv;
                                        }
                                        ParamUV point = new ParamUV(B0.U + d * dub, B0.V + d * dvb);
                                        Split(a, point, true);
                                        Split(b, point, true);
                                        found = true;

                                    }
                                }
                            }
                            else
                            {
                                // b ends above a. The test compares a's U at B0.V with B0.U, and
                                // b's U at A1.V with A1.U: the two ends of the shared V range.
                                Double dv = A1.V - A0.V;
                                Double du = A1.U - A0.U;
                                Double dvb = B1.V - B0.V;
                                Double dub = B1.U - B0.U;

                                Double c0 = A0.U + ((B0.V - A0.V) / dv) * du;
                                Double c1 = B0.U + ((A1.V - B0.V) / dvb) * dub;

                                Double d0 = c0 - B0.U;
                                Double d1 = A1.U - c1;
                                if ((d0 > 0.0f && d1 < 0.0f) || (d0 < 0.0f && d1 > 0.0f))
                                {
                                    Double d;
                                    if (du == 0.0f)
                                        d = (A0.U - B0.U) / dub;
                                    else
                                    {
                                        d = (B0.U - A0.U) * dv - (B0.V - A0.V) * du;
                                        d /= dvb * du - dub * dv;
                                    }
                                    ParamUV point = new ParamUV(B0.U + d * dub, B0.V + d * dvb);
                                    Split(a, point, true);
                                    Split(b, point, true);
                                    found = true;
                                }
                            }
                        }
                    }
                    else if (A0.V == B0.V)
                    {
                        // Both segments start at the same V with different U. The test compares
                        // those starts and, at the lower of the two end V values, the other
                        // segment's interpolated U.
                        if (A0.U != B0.U)
                        {
                            if (A1.V > B1.V)
                            {
                                Double dv = A1.V - A0.V;
                                Double du = A1.U - A0.U;
                                Double i0u = A0.U + ((B1.V - A0.V) / dv) * du;
                                Double d0 = A0.U - B0.U;
                                Double d1 = i0u - B1.U;
                                if ((d0 > 0.0f && d1 < 0.0f) || (d0 < 0.0f && d1 > 0.0f))
                                {
                                    Double d;
                                    Double dub = B1.U - B0.U;
                                    Double dvb = B1.V - B0.V;
                                    if (du == 0.0f)
                                        d = d0 / dub;
                                    else
                                    {
                                        d = (B0.U - A0.U) * dv - (B0.V - A0.V) * du;
                                        d /= dvb * du - dub * dv;
                                    }
                                    ParamUV point = new ParamUV(B0.U + d * dub, B0.V + d * dvb);
                                    Split(a, point, true);
                                    Split(b, point, true);
                                    found = true;
                                }
                            }
                            else if (B1.V > A1.V)
                            {
                                Double dv = A1.V - A0.V;
                                Double du = A1.U - A0.U;
                                Double dvb = B1.V - B0.V;
                                Double dub = B1.U - B0.U;
                                Double i0u = B0.U + ((A1.V - B0.V) / dvb) * dub;
                                Double d0 = A0.U - B0.U;
                                Double d1 = A1.U - i0u;
                                if ((d0 > 0.0f && d1 < 0.0f) || (d0 < 0.0f && d1 > 0.0f))
                                {
                                    Double d;
                                    if (du == 0.0f)
                                        d = d0 / dub;
                                    else
                                    {
                                        d = (B0.U - A0.U) * dv - (B0.V - A0.V) * du;
                                        d /= dvb * du - dub * dv;
                                    }
                                    ParamUV point = new ParamUV(B0.U + d * dub, B0.V + d * dvb);
                                    Split(a, point, true);
                                    Split(b, point, true);
                                    found = true;
                                }
                            }
                        }
                    }
                    else if (A0.V < B1.V)
                    {
                        // b starts lower and a starts inside b's V range. The same sub-cases as
                        // above apply with a and b exchanged, and d is now the fraction along a.
                        // When A0.V is not below B1.V, the segments share no V range and nothing
                        // is found.
                        if (A1.V < B1.V)            // Swap aa and bb for the following two cases.
                        {
                            Double dv = B1.V - B0.V;
                            Double du = B1.U - B0.U;
                            Double i0u = B0.U + ((A0.V - B0.V) / dv) * du;
                            Double i1u = B0.U + ((A1.V - B0.V) / dv) * du;
                            Double d0 = i0u - A0.U;
                            Double d1 = i1u - A1.U;
                            if ((d0 > 0.0f && d1 < 0.0f) || (d0 < 0.0f && d1 > 0.0f))
                            {
                                Double d;
                                Double dua = A1.U - A0.U;
                                Double dva = A1.V - A0.V;
                                if (du == 0.0f)
                                    d = (B0.U - A0.U) / dua;
                                else
                                {
                                    d = (A0.U - B0.U) * dv - (A0.V - B0.V) * du;
                                    d /= dva * du - dua * dv;
                                }
                                ParamUV point = new ParamUV(A0.U + d * dua, A0.V + d * dva);
                                Split(a, point, true);
                                Split(b, point, true);
                                found = true;
                            }
                        }
                        else if (A1.V == B1.V)
                        {
                            if (A1.U != B1.U)
                            {
                                Double dv = B1.V - B0.V;
                                Double du = B1.U - B0.U;
                                Double i0u = B0.U + ((A0.V - B0.V) / dv) * du;
                                Double d0 = i0u - A0.U;
                                Double d1 = B1.U - A1.U;
                                if ((d0 > 0.0f && d1 < 0.0f) || (d0 < 0.0f && d1 > 0.0f))
                                {
                                    Double d;
                                    Double dua = A1.U - A0.U;
                                    Double dva = A1.V - A0.V;
                                    if (du == 0.0f)
                                        d = (B0.U - A0.U) / dua;
                                    else
                                    {
                                        d = (A0.U - B0.U) * dv - (A0.V - B0.V) * du;
                                        d /= dva * du - dua * dv;
                                    }
                                    ParamUV point = new ParamUV(A0.U + d * dua, A0.V + d * dva);
                                    Split(a, point, true);
                                    Split(b, point, true);
                                    found = true;
                                }
                            }
                        }
                        else
                        {
                            Double dv = B1.V - B0.V;
                            Double du = B1.U - B0.U;
                            Double dva = A1.V - A0.V;
                            Double dua = A1.U - A0.U;
                            Double i0u = B0.U + ((A0.V - B0.V) / dv) * du;
                            Double i1a = A0.U + ((B1.V - A0.V) / dva) * dua;
                            Double d0 = i0u - A0.U;
                            Double d1 = B1.U - i1a;
                            if ((d0 > 0.0f && d1 < 0.0f) || (d0 < 0.0f && d1 > 0.0f))
                            {
                                Double d;
                                if (du == 0.0f)
                                    d = (B0.U - A0.U) / dua;
                                else
                                {
                                    d = (A0.U - B0.U) * dv - (A0.V - B0.V) * du;
                                    d /= dva * du - dua * dv;
                                }
                                ParamUV point = new ParamUV(A0.U + d * dua, A0.V + d * dva);
                                Split(a, point, true);
                                Split(b, point, true);
                                found = true;
                            }
                        }
                    }
                    #endregion
                }
                return found;
            }
        }

        /// <summary>
        /// Projects p2 onto the line through p0 and p1 and reports whether the foot lies inside the
        /// segment's U or V range and within tol of p2; point receives the foot. p0 must differ
        /// from p1, since the base line is divided by its length. For example, p0 (0,0), p1 (4,0)
        /// and p2 (1, 1e-9) give foot (1,0) and squared gap 1e-18, under 1e-16, and split is set
        /// because 1 is more than tol inside 0..4.
        /// </summary>
        private Boolean Contains(ParamUV p0, ParamUV p1, ParamUV p2, ref ParamUV point, out Boolean split)
        {
            for (; ; )
            {
                // normalize base line
                Double dU = p1.U - p0.U;
                Double dV = p1.V - p0.V;
                Double m = Math.Sqrt(dU * dU + dV * dV);
                ParamUV norm = new ParamUV(dU / m, dV / m);

                // compute projection
                m = (p2.U - p0.U) * norm.U + (p2.V - p0.V) * norm.V;
                Double sU = p0.U + m * norm.U;
                Double sV = p0.V + m * norm.V;
                split = false;

                Boolean found = false;
                // The U order of the ends decides which bound is the left one. Both V tests assume
                // p0.V is below p1.V, as it is for segments laid out by Compute. The inner band,
                // shrunk by tol at both ends, decides whether a split is needed.
                if (p0.U < p1.U)
                {
                    if (sU > p0.U && sU < p1.U || sV > p0.V && sV < p1.V)
                    {
                        point = new ParamUV(sU, sV);
                        if (Equal(p2, point, tolSquared, out m))
                        {
                            if (sU > p0.U + tol && sU < p1.U - tol ||
                                sV > p0.V + tol && sV < p1.V - tol)
                                split = true;
                            found = true;
                        }
                    }
                }
                else
                {
                    if (sU > p1.U && sU < p0.U || sV > p0.V && sV < p1.V)
                    {
                        point = new ParamUV(sU, sV);
                        if (Equal(p2, point, tolSquared, out m))
                        {
                            if (sU > p1.U + tol && sU < p0.U - tol ||
                                sV > p0.V + tol && sV < p1.V - tol)
                                split = true;
                            found = true;
                        }
                    }
                }
                return found;
            }
        }

        [Conditional("DEBUG")]
        private void CheckSplit(SegmentPoint sp, ParamUV point)
        {
            for (; ; )
            {
                ParamUV p0 = points[sp.PointIndex];
                ParamUV p1 = points[sp.OtherPointIndex];

                // normalize base line
                Double dU = p1.U - p0.U;
                Double dV = p1.V - p0.V;
                Double m = Math.Sqrt(dU * dU + dV * dV);
                ParamUV norm = new ParamUV(dU / m, dV / m);

                // compute projection
                Double dx = point.U - p0.U;
                Double dy = point.V - p0.V;
                m = dx * norm.U + dy * norm.V;
                Double sU = p0.U + m * norm.U;
                Double sV = p0.V + m * norm.V;
                ParamUV sp1 = new ParamUV(sU, sV);
                Double pMinU = p0.U;
                Double pMaxU = p1.U;
                if (p0.U > p1.U)
                {
                    pMinU = p1.U;
                    pMaxU = p0.U;
                }
                if (sp1 == point && (sU >= pMinU && sU <= pMaxU) &&
                    (sV >= p0.V && sV <= p1.V))
                {
                    Double d3 = Math.Sqrt((sU - point.U) * (sU - point.U) + (sV - point.V) * (sV - point.V));
                    Double sdU = p1.U - p0.U;
                    Double sdV = p1.V - p0.V;
                    Double ssm = Math.Sqrt(sdU * sdU + sdV * sdV);
                    ParamUV sn = new ParamUV(sdU / ssm, sdV / ssm);
                    m = (sU - p0.U) * sn.U + (sV - p0.V) * sn.V;
                    Double ssU = p0.U + m * sn.U;
                    Double ssV = p0.V + m * sn.V;
                    Double d3a = Math.Sqrt((ssU - point.U) * (ssU - point.U) + (ssV - point.V) * (ssV - point.V));
                    Double d3b = Math.Sqrt((point.U - p0.U) * (point.U - p0.U) + (point.V - p0.V) * (point.V - p0.V)) +
                        Math.Sqrt((point.U - p1.U) * (point.U - p1.U) + (point.V - p1.V) * (point.V - p1.V));
                    Double d3c = Math.Sqrt(sdU * sdU + sdV * sdV);
                    Double d3d = Math.Sqrt((ssU - p0.U) * (ssU - p0.U) + (ssV - p0.V) * (ssV - p0.V)) +
                        Math.Sqrt((ssU - p1.U) * (ssU - p1.U) + (ssV - p1.V) * (ssV - p1.V));
                }
                break;
            }
        }

        /// <summary>
        /// Records that the segment starting at sp must be cut at point. Entries are keyed by
        /// sp.Index and keep their points sorted by V, then U; a point already present exactly is
        /// not added again. When keep is false, the segment is also given VisitCount 3 so the
        /// sweeps skip it.
        /// </summary>
        private void Split(SegmentPoint sp, ParamUV point, Boolean keep)
        {
            for (; ; )
            {
                Int32 spi = sp.Index;
                Pair<Int32, ParamUV[]> nspi;
                if (!newSegments.TryGetValue(spi, out nspi))
                {
                    // A new entry starts with one point in a two-slot array, leaving room for one
                    // more before the array grows.
                    nspi = new Pair<Int32, ParamUV[]>(1, new ParamUV[2]);
                    nspi.Second[0] = point;
                    newSegments.Add(spi, nspi);
                }
                else
                {
                    // Find insertion point
                    Int32 left = 0;
                    // Binary search over the used part, with p as the probe at index. The loop
                    // ends either when p equals point, leaving the entry unchanged, or when the
                    // midpoint stops moving; index is then the neighbour to insert beside.
                    Int32 right = nspi.First;
                    Int32 index = right / 2;
                    ParamUV p = nspi.Second[index];
                    while (p != point)
                    {
                        if (p.V > point.V || (p.V == point.V && p.U > point.U))
                            right = index;
                        else
                            left = index;
                        Int32 ii = (left + right) / 2;
                        if (ii == index)
                        {
                            // Full array: copy into one twice as long with point inserted. For
                            // example, [(0,1),(0,3)] with (0,2): the search settles on (0,1),
                            // point sorts above it so ii = 1, giving [(0,1),(0,2),(0,3)] with
                            // count 3.
                            if (nspi.Second.Length == nspi.First)  // Expand array if needed
                            {
                                ParamUV[] _nspi2 = new ParamUV[nspi.Second.Length * 2];
                                Int32 s = 0;
                                if (point.V > p.V || (point.V == p.V && point.U > p.U))
                                    ii++;
                                while (s < ii)
                                    _nspi2[s] = nspi.Second[s++];

                                _nspi2[s] = point;
                                while (s < nspi.Second.Length)
                                    _nspi2[++ii] = nspi.Second[s++];

                                newSegments[spi] = new Pair<Int32, ParamUV[]>(nspi.First + 1, _nspi2);
                                break;
                            }
                            // Room left: the tail shifts up one slot, starting from the end, and
                            // point is stored at ii, which is one past p when point sorts above
                            // it.
                            Int32 j = nspi.First;
                            if (point.V > p.V || (point.V == p.V && point.U > p.U))
                                ii++;
                            while (j > ii)
                            {
                                nspi.Second[j] = nspi.Second[j - 1];
                                j--;
                            }
                            nspi.Second[j] = point;
                            // The pair is stored again with the count raised by one, sharing the
                            // same array.
                            newSegments[spi] = new Pair<Int32, ParamUV[]>(nspi.First + 1, nspi.Second);
                            break;
                        }
                        p = nspi.Second[index = ii];
                    }
                }
                if (!keep)
                    segments[sp.SegmentIndex].VisitCount = 3;
                break;
            }
        }

        #endregion

        /// <summary>
        /// Order for sorting segment points: any point with State above 0 goes last, and the rest
        /// are ordered by V, then U, then start before end.
        /// </summary>
        public Int32 Compare(SegmentPoint a, SegmentPoint b)
        {
            for (; ; )
            {
                // Segment points, used in the purge collinear segments process, must be last in the list.
                if (a.State > 0)
                    return 1;
                if (b.State > 0)
                    return -1;

                ParamUV c = points[a.PointIndex];
                ParamUV d = points[b.PointIndex];
                if (c.V < d.V)
                    return -1;
                if (c.V > d.V)
                    return 1;
                if (c.U < d.U)
                    return -1;
                if (c.U > d.U)
                    return 1;
                // At one exact position, start points (Id 0) come before end points.
                if (a.Id < b.Id)
                    return -1;
                if (a.Id > b.Id)
                    return 1;

                return 0;
            }
        }

        /// <summary>
        /// Orders scan entries, which are indices of start points, along the scanline at scanV.
        /// Entries whose segment has VisitCount above 1 go last. The rest compare by the U where
        /// their segment is at scanV, interpolated when its start lies below. Ties at that U are
        /// broken by the direction of horizontal segments, then by which way the segments leave the
        /// shared point.
        /// </summary>
        public Int32 Compare(Int32 a, Int32 b)
        {
            for (; ; )
            {
                SegmentPoint src = segmentPoints[a];
                if (segments[src.SegmentIndex].VisitCount > 1)
                    return 1;
                SegmentPoint scn = segmentPoints[b];
                if (segments[scn.SegmentIndex].VisitCount > 1)
                    return -1;
                ParamUV p0 = points[src.PointIndex];
                ParamUV p1 = points[src.OtherPointIndex];
                ParamUV p2 = points[scn.PointIndex];
                ParamUV p3 = points[scn.OtherPointIndex];
                // A segment starting below scanV is cut at scanV. For example, (0,0)-(2,4) at
                // scanV 1 gives U 0.5.
                if (p0.V < scanV)
                {
                    Double u0 = p0.U + ((scanV - p0.V) / (p1.V - p0.V)) * (p1.U - p0.U);
                    p0 = new ParamUV(u0, scanV);
                }
                if (p2.V < scanV)
                {
                    Double u0 = p2.U + ((scanV - p2.V) / (p3.V - p2.V)) * (p3.U - p2.U);
                    p2 = new ParamUV(u0, scanV);
                }

                if (p0.U < p2.U)
                    return -1;
                if (p0.U > p2.U)
                    return 1;
                // Parallel segments
                if (p0.V == p1.V)
                {
                    // Both segments horizontal: they are ordered by end V.
                    if (p2.V == p3.V)
                    {
                        if (p1.V < p3.V)
                            return -1;
                        if (p1.V > p3.V)
                            return 1;
                        return 0;
                    }
                    // Only the source is horizontal: running toward larger U puts it after the
                    // scanned segment, and toward smaller U before it.
                    if (p0.U < p1.U)
                        return 1;
                    if (p0.U > p1.U)
                        return -1;
                    return 0;
                }
                else if (p2.V == p3.V)
                {
                    // Only the scanned segment is horizontal: running toward larger U puts the
                    // source before it.
                    if (p2.U < p3.U)
                        return -1;
                    if (p2.U > p3.U)
                        return 1;
                    return 0;
                }
                // Neither is horizontal. The segment that ends lower in V is compared at its end
                // with the other's U at that V. For example, a source ending at (1, 2) and a
                // scanned segment passing U 1.5 at V 2 give ar = 1.5 > 1, so the source sorts
                // first.
                if (p1.V < p3.V)
                {
                    // Intersect scanline y with scanned segment and compare its
                    // exit point with source segment exit point
                    Double ar = p2.U + ((p1.V - p2.V) / (p3.V - p2.V)) * (p3.U - p2.U);
                    if (ar < p1.U)
                        return 1;
                    if (ar > p1.U)
                        return -1;
                    return 0;
                }
                if (p3.V < p1.V)
                {
                    // Intersect scanline y with source segment and compare its
                    // exit point with scanned segment exit point
                    Double ar = p0.U + ((p3.V - p0.V) / (p1.V - p0.V)) * (p1.U - p0.U);
                    if (ar < p3.U)
                        return -1;
                    if (ar > p3.U)
                        return 1;
                    return 0;
                }
                // Both end at the same V with the same start U: treated as equal.
                return 0;
            }
        }

        /// <summary>
        /// Intersects every triangle of the body display with the section plane and turns each
        /// crossing into a UV segment on the plane. With computeOnly it only counts segments.
        /// Otherwise it writes them into points, segments and segmentPoints, which must already be
        /// sized by a counting run with the same arguments and tol, and length returns the shortest
        /// segment's UV length. The out parameter segmentCount hides the field of that name inside
        /// this method.
        /// </summary>
        void Compute(BodyDisplay bodyDisplay, IPlane sectionPlane, Point3D origin, Direction dir, Matrix transform,
            Boolean computeOnly, out Int32 segmentCount, out Double length)
        {
            for (; ; )
            {
                // Transform origin and dir to mesh space
                Matrix tInverse = transform.Inverse;
                // The plane origin and direction are moved into mesh space once, so vertices can
                // be tested without transforming each one.
                origin = tInverse * origin;
                dir = tInverse * dir;

                Int32 ln0, ln1, ln2;

                Int32 index0 = 0;
                Int32 index1 = 0;

                segmentCount = 0;

                // Keeps the smallest squared UV segment length; only a fill run takes its square
                // root at the end.
                length = Double.MaxValue;

                // Triangles come from the connected mesh when there is one; otherwise they come
                // from each face's facet vertices and indices.
                ConnectedMesh mesh = bodyDisplay.ConnectedMesh;
                if (mesh != null)
                {
                    ConnectedMesh.FaceList fl = mesh.Faces;
                    ConnectedMesh.VerticesPositions pos = mesh.GetVerticesPositions();

                    Point3D lp0 = Point3D.Origin;
                    Point3D lp1 = Point3D.Origin;

                    for (Int32 i = 0; i < fl.Count; i++)
                    {
                        ConnectedMeshFace face = fl[i];
                        Point3D p0 = pos[face.V0];
                        Point3D p1 = pos[face.V1];
                        Point3D p2 = pos[face.V2];

                        // Each vertex gets its signed distance along the plane direction and a
                        // side code of -1, 0 or 1. Distances within tol count as on the plane and
                        // are set to exactly 0.
                        Double ld0 = Vector.Dot(p0 - origin, dir);
                        if (ld0 >= -tol && ld0 <= tol)
                        {
                            ld0 = 0.0f;
                            ln0 = 0;
                        }
                        else
                            ln0 = (ld0 > 0.0f) ? 1 : -1;

                        Double ld1 = Vector.Dot(p1 - origin, dir);
                        if (ld1 >= -tol && ld1 <= tol)
                        {
                            ld1 = 0.0f;
                            ln1 = 0;
                        }
                        else
                            ln1 = (ld1 > 0.0f) ? 1 : -1;

                        Double ld2 = Vector.Dot(p2 - origin, dir);
                        if (ld2 >= -tol && ld2 <= tol)
                        {
                            ld2 = 0.0f;
                            ln2 = 0;
                        }
                        else
                            ln2 = (ld2 > 0.0f) ? 1 : -1;

                        if (ln0 != 0 || ln1 != 0 || ln2 != 0)  // There is an intersection
                        {
                            Double dd;

                            // A triangle lying wholly in the plane yields nothing. With two
                            // vertices on the plane, the segment is their shared edge, which can
                            // produce coincident segments from neighbouring triangles. With one
                            // vertex on the plane, both others on one side give no segment, and
                            // opposite sides give a segment from that vertex to the crossing on
                            // the opposite edge.
                            if (ln0 == 0)
                            {
                                if (ln1 == 0)
                                {
                                    lp0 = p0;
                                    lp1 = p1;
                                }
                                else if (ln2 == 0)
                                {
                                    lp0 = p0;
                                    lp1 = p2;
                                }
                                else
                                {
                                    if (ln1 == ln2)
                                        continue;                   // no intersection
                                    lp0 = p0;
                                    // Crossing on edge p1-p2: (p2*ld1 - p1*ld2) / (ld1 - ld2) is
                                    // where the signed distance is zero, and dd cannot be zero
                                    // because the distances have opposite signs. For example, ld1
                                    // = 1 and ld2 = -3 give (3*p1 + p2) / 4, a quarter of the way
                                    // from p1.
                                    dd = ld1 - ld2;
                                    lp1.X = (p2.X * ld1 - p1.X * ld2) / dd;
                                    lp1.Y = (p2.Y * ld1 - p1.Y * ld2) / dd;
                                    lp1.Z = (p2.Z * ld1 - p1.Z * ld2) / dd;
                                }
                            }
                            else if (ln1 == 0)
                            {
                                if (ln0 == 0)
                                {
                                    lp0 = p1;
                                    lp1 = p0;
                                }
                                else if (ln2 == 0)
                                {
                                    lp0 = p1;
                                    lp1 = p2;
                                }
                                else
                                {
                                    if (ln0 == ln2)
                                        continue;                   // no intersection
                                    lp0 = p1;
                                    dd = ld0 - ld2;
                                    lp1.X = (p2.X * ld0 - p0.X * ld2) / dd;
                                    lp1.Y = (p2.Y * ld0 - p0.Y * ld2) / dd;
                                    lp1.Z = (p2.Z * ld0 - p0.Z * ld2) / dd;
                                }
                            }
                            else if (ln2 == 0)
                            {
                                if (ln0 == 0)
                                {
                                    lp0 = p0;
                                    lp1 = p2;
                                }
                                else if (ln1 == 0)
                                {
                                    lp0 = p1;
                                    lp1 = p2;
                                }
                                else
                                {
                                    if (ln0 == ln1)
                                        continue;                   // no intersection
                                    lp0 = p2;
                                    dd = ld1 - ld0;
                                    lp1.X = (p0.X * ld1 - p1.X * ld0) / dd;
                                    lp1.Y = (p0.Y * ld1 - p1.Y * ld0) / dd;
                                    lp1.Z = (p0.Z * ld1 - p1.Z * ld0) / dd;
                                }
                            }
                            else
                            {
                                // No vertex on the plane. The vertex alone on its side determines
                                // the two crossed edges, and when all three share a side nothing
                                // is produced.
                                if (ln0 != ln1)
                                {
                                    dd = ld1 - ld0;
                                    lp0.X = (p0.X * ld1 - p1.X * ld0) / dd;
                                    lp0.Y = (p0.Y * ld1 - p1.Y * ld0) / dd;
                                    lp0.Z = (p0.Z * ld1 - p1.Z * ld0) / dd;
                                    if (ln0 != ln2)
                                    {
                                        dd = ld0 - ld2;
                                        lp1.X = (p2.X * ld0 - p0.X * ld2) / dd;
                                        lp1.Y = (p2.Y * ld0 - p0.Y * ld2) / dd;
                                        lp1.Z = (p2.Z * ld0 - p0.Z * ld2) / dd;
                                    }
                                    else
                                    {
                                        dd = ld1 - ld2;
                                        lp1.X = (p2.X * ld1 - p1.X * ld2) / dd;
                                        lp1.Y = (p2.Y * ld1 - p1.Y * ld2) / dd;
                                        lp1.Z = (p2.Z * ld1 - p1.Z * ld2) / dd;
                                    }
                                }
                                else
                                {
                                    if (ln2 == ln0)
                                        continue;           // no intersection
                                    dd = ld2 - ld0;
                                    lp0.X = (p0.X * ld2 - p2.X * ld0) / dd;
                                    lp0.Y = (p0.Y * ld2 - p2.Y * ld0) / dd;
                                    lp0.Z = (p0.Z * ld2 - p2.Z * ld0) / dd;
                                    dd = ld1 - ld2;
                                    lp1.X = (p2.X * ld1 - p1.X * ld2) / dd;
                                    lp1.Y = (p2.Y * ld1 - p1.Y * ld2) / dd;
                                    lp1.Z = (p2.Z * ld1 - p1.Z * ld2) / dd;
                                }
                            }

                            //Transform back to world space
                            ParamUV puv0 = sectionPlane.ProjectPoint(transform * lp0).Param;
                            ParamUV puv1 = sectionPlane.ProjectPoint(transform * lp1).Param;

                            // Segments whose projected ends are exactly equal are dropped in both
                            // runs alike, which keeps the count and the fill consistent.
                            if (puv0 != puv1)
                            {
                                if (computeOnly)
                                    segmentCount++;
                                else
                                {
                                    Double m1 = puv1.U - puv0.U;
                                    Double m2 = puv1.V - puv0.V;
                                    m1 = m1 * m1 + m2 * m2;
                                    if (m1 < length)
                                        length = m1;

                                    Int16 i0 = 0;
                                    Int16 i1 = 0;
                                    // Ends within tol in V make the segment horizontal, so it is
                                    // created with VisitCount -1 and Horizontal 1.
                                    if (puv1.V >= puv0.V - tol && puv1.V <= puv0.V + tol)
                                    {
                                        i0 = -1;
                                        i1 = 1;
                                    }

                                    // The lower end, by V and then U, is stored first and gets the
                                    // start segment point; the sweeps, Split and CheckIntersection
                                    // rely on that order.
                                    if (puv1.V > puv0.V || (puv1.V == puv0.V && puv1.U > puv0.U))
                                    {
                                        points[index1++] = puv0;
                                        points[index1++] = puv1;
                                    }
                                    else
                                    {
                                        points[index1++] = puv1;
                                        points[index1++] = puv0;
                                    }

                                    segments[segmentCount++] = new Segment(i0, i1);

                                    // The two segment points refer to the same pair of point
                                    // indices in opposite order.
                                    segmentPoints[index0++] = new SegmentPoint(0, index1 - 2, index1 - 1, segmentCount - 1, i);
                                    segmentPoints[index0++] = new SegmentPoint(1, index1 - 1, index1 - 2, segmentCount - 1, i);
                                }
                            }
                        }
                    }
                    break;
                }
                else
                {
                    // Facet path: the same classification and segment building as the mesh path,
                    // with each triangle read as three consecutive indices.
                    foreach (FaceInfo faceInfo in bodyDisplay.FaceInfoValues)
                    {
                        OblaLio.Modeler.FacetsVertices facetsVertices = ((FaceInfoInternal)faceInfo).GetFacetsVertices();
                        OblaLio.Modeler.FacetsIndices facetsIndices = ((FaceInfoInternal)faceInfo).GetFacetsIndices();

                        Point3D lp0 = Point3D.Origin;
                        Point3D lp1 = Point3D.Origin;

                        for (Int32 i = 0; i < facetsIndices.Count; )
                        {
                            Point3D p0 = facetsVertices[facetsIndices[i++]].Position;
                            Point3D p1 = facetsVertices[facetsIndices[i++]].Position;
                            Point3D p2 = facetsVertices[facetsIndices[i++]].Position;

                            Double ld0 = Vector.Dot(p0 - origin, dir);
                            if (ld0 >= -tol && ld0 <= tol)
                            {
                                ld0 = 0.0f;
                                ln0 = 0;
                            }
                            else
                                ln0 = (ld0 > 0.0f) ? 1 : -1;

                            Double ld1 = Vector.Dot(p1 - origin, dir);
                            if (ld1 >= -tol && ld1 <= tol)
                            {
                                ld1 = 0.0f;
                                ln1 = 0;
                            }
                            else
                                ln1 = (ld1 > 0.0f) ? 1 : -1;

                            Double ld2 = Vector.Dot(p2 - origin, dir);
                            if (ld2 >= -tol && ld2 <= tol)
                            {
                                ld2 = 0.0f;
                                ln2 = 0;
                            }
                            else
                                ln2 = (ld2 > 0.0f) ? 1 : -1;

                            if (ln0 != 0 || ln1 != 0 || ln2 != 0)  // There is an intersection
                            {
                                Double dd;

                                if (ln0 == 0)
                                {
                                    if (ln1 == 0)
                                    {
                                        lp0 = p0;
                                        lp1 = p1;
                                    }
                                    else if (ln2 == 0)
                                    {
                                        lp0 = p0;
                                        lp1 = p2;
                                    }
                                    else
                                    {
                                        if (ln1 == ln2)
                                            continue;                   // no intersection
                                        lp0 = p0;
                                        dd = ld1 - ld2;
                                        lp1.X = (p2.X * ld1 - p1.X * ld2) / dd;
                                        lp1.Y = (p2.Y * ld1 - p1.Y * ld2) / dd;
                                        lp1.Z = (p2.Z * ld1 - p1.Z * ld2) / dd;
                                    }
                                }
                                else if (ln1 == 0)
                                {
                                    if (ln0 == 0)
                                    {
                                        lp0 = p1;
                                        lp1 = p0;
                                    }
                                    else if (ln2 == 0)
                                    {
                                        lp0 = p1;
                                        lp1 = p2;
                                    }
                                    else
                                    {
                                        if (ln0 == ln2)
                                            continue;                   // no intersection
                                        lp0 = p1;
                                        dd = ld0 - ld2;
                                        lp1.X = (p2.X * ld0 - p0.X * ld2) / dd;
                                        lp1.Y = (p2.Y * ld0 - p0.Y * ld2) / dd;
                                        lp1.Z = (p2.Z * ld0 - p0.Z * ld2) / dd;
                                    }
                                }
                                else if (ln2 == 0)
                                {
                                    if (ln0 == 0)
                                    {
                                        lp0 = p0;
                                        lp1 = p2;
                                    }
                                    else if (ln1 == 0)
                                    {
                                        lp0 = p1;
                                        lp1 = p2;
                                    }
                                    else
                                    {
                                        if (ln0 == ln1)
                                            continue;                   // no intersection
                                        lp0 = p2;
                                        dd = ld1 - ld0;
                                        lp1.X = (p0.X * ld1 - p1.X * ld0) / dd;
                                        lp1.Y = (p0.Y * ld1 - p1.Y * ld0) / dd;
                                        lp1.Z = (p0.Z * ld1 - p1.Z * ld0) / dd;
                                    }
                                }
                                else
                                {
                                    if (ln0 != ln1)
                                    {
                                        dd = ld1 - ld0;
                                        lp0.X = (p0.X * ld1 - p1.X * ld0) / dd;
                                        lp0.Y = (p0.Y * ld1 - p1.Y * ld0) / dd;
                                        lp0.Z = (p0.Z * ld1 - p1.Z * ld0) / dd;
                                        if (ln0 != ln2)
                                        {
                                            dd = ld0 - ld2;
                                            lp1.X = (p2.X * ld0 - p0.X * ld2) / dd;
                                            lp1.Y = (p2.Y * ld0 - p0.Y * ld2) / dd;
                                            lp1.Z = (p2.Z * ld0 - p0.Z * ld2) / dd;
                                        }
                                        else
                                        {
                                            dd = ld1 - ld2;
                                            lp1.X = (p2.X * ld1 - p1.X * ld2) / dd;
                                            lp1.Y = (p2.Y * ld1 - p1.Y * ld2) / dd;
                                            lp1.Z = (p2.Z * ld1 - p1.Z * ld2) / dd;
                                        }
                                    }
                                    else
                                    {
                                        if (ln2 == ln0)
                                            continue;           // no intersection
                                        dd = ld2 - ld0;
                                        lp0.X = (p0.X * ld2 - p2.X * ld0) / dd;
                                        lp0.Y = (p0.Y * ld2 - p2.Y * ld0) / dd;
                                        lp0.Z = (p0.Z * ld2 - p2.Z * ld0) / dd;
                                        dd = ld1 - ld2;
                                        lp1.X = (p2.X * ld1 - p1.X * ld2) / dd;
                                        lp1.Y = (p2.Y * ld1 - p1.Y * ld2) / dd;
                                        lp1.Z = (p2.Z * ld1 - p1.Z * ld2) / dd;
                                    }
                                }

                                //Transform back to world space
                                ParamUV puv0 = sectionPlane.ProjectPoint(transform * lp0).Param;
                                ParamUV puv1 = sectionPlane.ProjectPoint(transform * lp1).Param;

                                if (puv0 != puv1)
                                {
                                    if (computeOnly)
                                        segmentCount++;
                                    else
                                    {
                                        Double m1 = puv1.U - puv0.U;
                                        Double m2 = puv1.V - puv0.V;
                                        m1 = m1 * m1 + m2 * m2;
                                        if (m1 < length)
                                            length = m1;

                                        Int16 i0 = 0;
                                        Int16 i1 = 0;
                                        if (puv1.V >= puv0.V - tol && puv1.V <= puv0.V + tol)
                                        {
                                            i0 = -1;
                                            i1 = 1;
                                        }

                                        if (puv1.V > puv0.V || (puv1.V == puv0.V && puv1.U > puv0.U))
                                        {
                                            points[index1++] = puv0;
                                            points[index1++] = puv1;
                                        }
                                        else
                                        {
                                            points[index1++] = puv1;
                                            points[index1++] = puv0;
                                        }

                                        segments[segmentCount++] = new Segment(i0, i1);

                                        segmentPoints[index0++] = new SegmentPoint(0, index1 - 2, index1 - 1, segmentCount - 1, i - 3);
                                        segmentPoints[index0++] = new SegmentPoint(1, index1 - 1, index1 - 2, segmentCount - 1, i - 3);
                                    }
                                }
                            }
                        }
                    } // foreach (FaceInfo faceInfo in bodyDisplay.FaceInfoValues)
                    break;
                }
            }

            // Only a fill run turns the minimum squared length into a length; a counting run
            // leaves Double.MaxValue.
            if (!computeOnly)
                length = Math.Sqrt(length);
        }

    }
}
