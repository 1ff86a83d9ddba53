/*
 * Models a closed polygonal loop for hatching and answers geometric questions about it: its
 * turning number and orientation, its self-intersections, how it splits into sub-loops, inward
 * offsets, point and box containment, and clipping of polylines against it. Turning number and
 * direction are computed lazily and cached in the turning, turningDir and bTurningDirChecked
 * fields. Both first strip zero-width spikes with SelfSplitZeroTurningLoops, then read the
 * orientation from the remaining loop or from its split sub-loops. Self-intersections come from a
 * sweep over monotone pieces, and loop-to-loop intersections come from
 * FindIntersectionsBetweenLoops; both are filtered by ChooseValidIntersections, which decides for
 * each point whether the two boundaries pass through each other there. The even-odd point test in
 * GetContainment(Point) underlies box containment, ContainsLoop, FindIntersectionsWithLine and
 * ClipPolyline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace OblaLio.Hatching
{
    public class Loop
    {
        /// <summary>
        /// Strict lower bound used by LengthIsPositive: a length counts as positive only when it
        /// exceeds this value, so a length exactly equal to it is not positive.
        /// </summary>
        static readonly double LengthAccuracy = .00000001;

        readonly Polyline polyline;

        /// <summary>
        /// Cached turning number. A null holder means nothing is known yet, and TryGetTurningNumber
        /// fails. EvaluateTurningNumber and the second constructor replace it with a holder whose
        /// factory returns the value. GetReverse reuses it only when its value has already been
        /// created.
        /// </summary>
        Lazy<int?> turning;

        /// <summary>
        /// Raw self-intersections found by CheckSelfIntersections, each carrying two edge indices
        /// of this loop and the rates along them. A full check replaces the whole list.
        /// ChooseValidSelfIntersections reads it through an array copy, but Swap on an element acts
        /// on the same stored point objects.
        /// </summary>
        List<IntersectionPoint> intersections;

        /// <summary>
        /// Loop this one was derived from. SelfSplitZeroTurningLoops sets it on the spike-free
        /// remainder, and GeneratePrimaryOffsetLoop sets it on the offset result. When it is set,
        /// EvaluateTurningNumber sums the directions of split sub-loops instead of reading one
        /// direction, and SelfSplitLoopIntoValidLoops filters sub-loops against it.
        /// </summary>
        Loop parentLoop;

        /// <summary>
        /// Set once turningDir holds a result. CheckTurningDir sets it before computing, so a
        /// GetTurningDir call on this same loop made while that computation runs returns Undefined
        /// instead of starting it again.
        /// </summary>
        bool bTurningDirChecked;

        private TurningDirection turningDir;

        public List<IntersectionPoint> Intersections { 
            get {
                return intersections;
            }

            private set {
                intersections = value;
            }
        }

        public int Level { get; set; }

        /// <summary>
        /// Points repeat the first point at the end to close the polyline. The distinct vertex
        /// count, which is also the edge count, is therefore one less than the array length: a
        /// triangle stored as 4 points gives 3.
        /// </summary>
        public int VertexNum
        {
            get
            {
                return Polyline.Points.Length - 1;
            }
        }

        public Loop ParentLoop
        {
            get
            {
                return parentLoop;
            }

            private set
            {
                parentLoop = value;
            }
        }

        /// <summary>
        /// Calls EvaluateTurningNumber on every read. Once a value is cached there it comes back
        /// without recomputation, but the first read may split the loop and sweep for
        /// self-intersections.
        /// </summary>
        public int Turning
        {
            get
            {
                return EvaluateTurningNumber().Value;
            }
        }

        public bool BeSelfIntersectChecked { get; private set; }

        /// <summary>
        /// Only meaningful after BeSelfIntersectChecked is true. It stays false when the check
        /// returned early because the turning number was already known to be 0. It reflects raw
        /// intersections, before ChooseValidSelfIntersections filters them.
        /// </summary>
        public bool BeSelfIntersected { get; private set; }

        /// <summary>
        /// Requires a non-null, closed polyline. The turning number is left uncomputed, so it is
        /// evaluated on first use.
        /// </summary>
        public Loop(Polyline polyline, Loop parentLoop = null)
        {
            if(polyline == null)
            {
                throw new ArgumentNullException("polyline");
            }

            if(!polyline.IsClosed)
            {
                throw new ArgumentException("Polyline is not closed.");
            }

            this.polyline = polyline;

            this.parentLoop = parentLoop;

            intersections = new List<IntersectionPoint>();

            bTurningDirChecked = false;

            BeSelfIntersectChecked = false;

            // A three-point polyline has only two distinct vertices, an out-and-back segment. It
            // gets a holder with no factory, while every other polyline starts with null;
            // EvaluateTurningNumber returns 0 for any two-vertex loop.
            turning = polyline.Points.Length == 3 ? new Lazy<int?>(System.Threading.LazyThreadSafetyMode.None) : null;
        }

        /// <summary>
        /// Builds a loop whose turning number is supplied by the caller: SelfSplitZeroTurningLoops
        /// passes 0 for spikes and GetReverse passes a negated value. The polyline is not checked
        /// for null or closure here.
        /// </summary>
        public Loop(Polyline polyline, int? turning, Loop parentLoop = null)
        {
            this.polyline = polyline;

            bTurningDirChecked = false;

            BeSelfIntersectChecked = false;

            this.parentLoop = parentLoop;

            intersections = new List<IntersectionPoint>();

            // The lambda captures the parameter, so the holder yields the supplied value. A null
            // value sends TryGetTurningNumber to its failure path.
            this.turning = new Lazy<int?>(() => turning);
        }

        public Point Vertex(int index)
        {
            return Polyline.Points[index];
        }

        public Line Edge(int index)
        {
            return Polyline.Edge(index);
        }

        /// <summary>
        /// A loop whose turning number is known to be 0 gives false. Otherwise the answer is
        /// whether any self-intersection survives ChooseValidSelfIntersections, which runs the
        /// sweep first if it has not run yet.
        /// </summary>
        public bool IsTurningDirChanged()
        {
            int turningValue = 0;
            if (TryGetTurningNumber(out turningValue) && turningValue == 0)
            {
                return false;
            }

            return ChooseValidSelfIntersections().Count > 0;
        }

        /// <summary>
        /// The result is cached through BeSelfIntersectChecked. Before sweeping, it counts the
        /// vertices that are local extremes in X and in Y and sweeps along the axis with fewer of
        /// them. The loop is cut into pieces at those extremes, and fewer pieces leave more edge
        /// pairs inside a single piece, where no test is made. On a tie the Y axis is used.
        /// </summary>
        public void CheckSelfIntersections()
        {
            if(BeSelfIntersectChecked)
            {
                return;
            }

            // A known turning number of 0 ends the check with no intersections recorded and
            // BeSelfIntersected left false.
            int turningValue = 0;
            if (TryGetTurningNumber(out turningValue))
            {
                if (turningValue == 0)
                {
                    BeSelfIntersectChecked = true;
                    return;
                }
            }

            int vNum = polyline.Points.Length - 1;

            int minMaxNumOfX = 0;
            int minMaxNumOfY = 0;
            for (int i = 0; i < vNum; i++)
            {
                bool bExtremeX = false;
                bool bExtremeY = false;
                GetVertexExtremeInfo(i, out bExtremeX, out bExtremeY);
                if (bExtremeX)
                {
                    minMaxNumOfX++;
                }

                if(bExtremeY)
                {
                    minMaxNumOfY++;
                }
            }

            bool bUseXAxis = minMaxNumOfX < minMaxNumOfY;
            CheckSelfIntersections(bUseXAxis);

            BeSelfIntersectChecked = true;
            BeSelfIntersected = Intersections.Count == 0 ? false : true;
        }

        /// <summary>
        /// Cuts the loop at every vertex that is extreme on the chosen axis, so each piece is
        /// monotone along that axis. A monotone chain cannot cross itself, so only edges from two
        /// different pieces are tested. subStartIdList keeps the original index of each piece's
        /// first vertex, which maps piece-local edge ia back to loop edge subStartIdList[i] + ia.
        /// </summary>
        private void CheckSelfIntersections(bool bUseXAxis)
        {
            List<Polyline> subPloylineList = new List<Polyline>();
            List<int> subStartIdList = new List<int>();
            List<Point> subptList = new List<Point>();
            subptList.Add(polyline.Points[0]);
            subStartIdList.Add(0);
            int vNum = polyline.Points.Length - 1;
            // The inner loop shares i with the outer one. It keeps adding points until an extreme
            // vertex closes the piece; that vertex also starts the next piece, and the outer
            // increment then moves past it. Vertex 0 is never tested, so the first and last pieces
            // meet there whatever its shape.
            for (int i = 1; i < vNum; i++)
            {
                bool bExtremeX = false;
                bool bExtremeY = false;
                for (; i < vNum; i++)
                {
                    subptList.Add(polyline.Points[i]);
                    GetVertexExtremeInfo(i, out bExtremeX, out bExtremeY);
                    if ((bUseXAxis && bExtremeX) || (!bUseXAxis && bExtremeY))
                    {
                        subPloylineList.Add(new Polyline(subptList));
                        subptList.Clear();
                        subptList.Add(polyline.Points[i]);
                        subStartIdList.Add(i);
                        break;
                    }
                }
            }

            // The closing point, equal to vertex 0, ends the last piece. A loop with no extreme
            // vertex among indices 1 to vNum-1 yields a single piece, and no pairs are tested.
            subptList.Add(polyline.Points[vNum]);
            subPloylineList.Add(new Polyline(subptList));

            Intersections = new List<IntersectionPoint>();
            int subNum = subPloylineList.Count;
            for (int i = 0; i < subNum; i++)
            {
                for (int j = i + 1; j < subNum; j++)
                {
                    int idsA = subPloylineList[i].Points.Length - 1;
                    int idsB = subPloylineList[j].Points.Length - 1;
                    for (int ia = 0; ia < idsA; ia++)
                    {
                        for (int jb = 0; jb < idsB; jb++)
                        {
                            int a = subStartIdList[i] + ia;
                            int b = subStartIdList[j] + jb;
                            // Skips pairs of edges that share a vertex: consecutive indices, and
                            // the last edge vNum-1 paired with edge 0. For vNum = 6, the pairs
                            // (2,3) and (0,5) are skipped, while edges 0 and 2 are tested.
                            if (Math.Abs(a - b) != 1 && Math.Abs(a - b) != vNum - 1)
                            {
                                Line lineA = subPloylineList[i].Edge(ia);
                                Line lineB = subPloylineList[j].Edge(jb);
                                Point iPts;
                                double iRate0, iRate1;
                                TwoLineSegsRelation relation = Line.FindLineSegIntersection(lineA, lineB, out iPts, out iRate0, out iRate1);
                                if (relation == TwoLineSegsRelation.NotParallelAndOneIntersection)
                                {
                                    IntersectionPoint ip = new IntersectionPoint(new Point(iPts.X, iPts.Y), a, b, iRate0, iRate1);
                                    Intersections.Add(ip);
                                }
                                else if(relation == TwoLineSegsRelation.HasSharedRegionAndOneStartPointInOtherLine)
                                {
                                    // For overlapping collinear edges, the relation only reports
                                    // that one start lies on the other edge, so both directions
                                    // are checked and up to two points are added. The rate along
                                    // the host edge uses X differences, or Y differences when the
                                    // host edge's X span is equal within tolerance, so the divisor
                                    // is never a vanishing X span.
                                    if(lineA.IsPointInLine(lineB.Start))
                                    {
                                        if(!Length.Equals(lineA.Start.X, lineA.End.X))
                                        {
                                            iRate0 = (lineB.Start.X - lineA.Start.X) / (lineA.End.X - lineA.Start.X);
                                        }
                                        else
                                        {
                                            iRate0 = (lineB.Start.Y - lineA.Start.Y) / (lineA.End.Y - lineA.Start.Y);
                                        }

                                        // Rounding can make the rate slightly negative, so it is
                                        // clamped to 0. The point's own edge gets rate 0 because
                                        // the point is that edge's start.
                                        if(iRate0 < 0)
                                        {
                                            iRate0 = 0;
                                        }

                                        iRate1 = 0;
                                        IntersectionPoint ip = new IntersectionPoint(new Point(lineB.Start.X, lineB.Start.Y), a, b, iRate0, iRate1);
                                        Intersections.Add(ip);
                                    }

                                    if(lineB.IsPointInLine(lineA.Start))
                                    {
                                        if (!Length.Equals(lineB.Start.X, lineB.End.X))
                                        {
                                            iRate1 = (lineA.Start.X - lineB.Start.X) / (lineB.End.X - lineB.Start.X);
                                        }
                                        else
                                        {
                                            iRate1 = (lineA.Start.Y - lineB.Start.Y) / (lineB.End.Y - lineB.Start.Y);
                                        }

                                        if (iRate1 < 0)
                                        {
                                            iRate1 = 0;
                                        }

                                        iRate0 = 0;
                                        IntersectionPoint ip = new IntersectionPoint(new Point(lineA.Start.X, lineA.Start.Y), a, b, iRate0, iRate1);
                                        Intersections.Add(ip);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A vertex counts as extreme on an axis when both neighbours lie on the same side of it,
        /// or level with it, on that axis. Example: previous (0,0), current (2,1), next (1,3) give
        /// aVec (2,1) and bVec (1,-2). Both X parts are non-negative, so the vertex is an X
        /// maximum. The Y parts differ in sign, so it is not Y-extreme.
        /// </summary>
        public void GetVertexExtremeInfo(int index, out bool bExtremeX, out bool bExtremeY)
        {
            bExtremeX = false;
            bExtremeY = true;
            // The last index is the closing duplicate of vertex 0, so it is mapped to 0 before the
            // neighbours are taken modulo the distinct vertex count.
            if (polyline.Points.Length - 1 == index)
            {
                index = 0;
            }

            int pointCount = polyline.Points.Length - 1;
            int a = (index - 1 + pointCount) % pointCount;
            int b = (index + 1 + pointCount) % pointCount;
            Vector aVec = polyline.Points[index] - polyline.Points[a];
            Vector bVec = polyline.Points[index] - polyline.Points[b];
            bExtremeX = (aVec.X >= 0 && bVec.X >= 0) || (aVec.X <= 0 && bVec.X <= 0) ? true : false;
            bExtremeY = (aVec.Y >= 0 && bVec.Y >= 0) || (aVec.Y <= 0 && bVec.Y <= 0) ? true : false;
        }

        /// <summary>
        /// Splits this loop into closed sub-loops at its valid self-intersections. PointInfoList
        /// receives the vertex count and the intersection array. Each node it returns refers either
        /// to a loop vertex or to an entry of ipList, so ipList must keep the order it had when
        /// passed in. distanceThreshhold goes to IsPointArrayAbleToFormClosedPolyline, which
        /// decides whether the collected points still form a closed polyline.
        /// </summary>
        public List<Loop> SelfSplitLoopIntoValidLoops(double distanceThreshhold, bool innerHatch)
        {
            List<Loop> loopList = new List<Loop>();
            CheckSelfIntersections();
            List<IntersectionPoint> ipList = ChooseValidSelfIntersections();
            PointInfoList pInfoList = new PointInfoList(VertexNum, ipList.ToArray());
            List<List<PointInfoList.PointNode>> pList = pInfoList.SelfSplit();
            for (int i = 0; i < pList.Count; i++)
            {
                PointInfoList.PointNode[] nodeArr = pList[i].ToArray();
                List<Point> ptList = new List<Point>();
                for (int j = 0; j < nodeArr.Length; j++)
                {
                    int id = nodeArr[j].index;
                    // bLoopVertex selects which array the node index points into: Polyline.Points
                    // for an original vertex, ipList for an intersection.
                    if(nodeArr[j].bLoopVertex)
                    {
                        ptList.Add(new Point(Polyline.Points[id].X, Polyline.Points[id].Y));
                    }
                    else
                    {
                        ptList.Add(new Point(ipList[id].X, ipList[id].Y));
                    }
                }

                // Each sub-loop is closed explicitly by repeating its first point, matching the
                // closed form the Loop constructor requires.
                ptList.Add(new Point(ptList[0].X, ptList[0].Y));

                Point[] points;

                if(Polyline.IsPointArrayAbleToFormClosedPolyline(ptList.ToArray(), distanceThreshhold, 
                    out points))
                {

                    Loop loop = new Loop(new Polyline(points));

                    // Applies only when there is a ParentLoop. In outer-hatch mode a sub-loop is
                    // dropped in three cases: it has a non-zero turning number and a direction
                    // different from the parent; the parent is outer and the sub-loop does not
                    // enclose it; or the parent is inner and does not enclose the sub-loop.
                    // Because && binds tighter than ||, each case is a separate alternative inside
                    // the parentheses.
                    if (!innerHatch && ParentLoop != null && (loop.Turning != 0 && ParentLoop.GetTurningDir() != loop.GetTurningDir()
                        || ParentLoop.IsOuter && !loop.ContainsLoop(ParentLoop) || ParentLoop.IsInner && !ParentLoop.ContainsLoop(loop)))
                    {
                        continue;
                    }

                    // Inner-hatch mode uses the same direction test with the containment roles
                    // swapped: an outer parent must enclose the sub-loop, and an inner parent must
                    // be enclosed by it.
                    if(innerHatch && ParentLoop != null && (loop.Turning != 0 && ParentLoop.GetTurningDir() != loop.GetTurningDir()
                        || ParentLoop.IsOuter && !ParentLoop.ContainsLoop(loop) || ParentLoop.IsInner && !loop.ContainsLoop(ParentLoop)))
                    {
                        continue;
                    }

                    loopList.Add(loop);
                }
            }

            return loopList;
        }

        private static bool LengthIsPositive(double length)
        {
            return length > LengthAccuracy;
        }

        /// <summary>
        /// 处理插值中线段夹角<=0,而导致形成的回折线（有范围为0的零转角回路）
        /// </summary>
        /// <returns>返回true表示nonZeroTurningLoop被分开了，false表示未被分开</returns>
        public bool SelfSplitZeroTurningLoops(out List<Loop> zeroTurningLoopList, out Loop nonZeroTurningLoop)
        {
            // nonZeroTurningLoop starts as this loop, so it comes back unchanged when no spike is
            // found. It ends null when the whole loop dissolves into spikes.
            zeroTurningLoopList = new List<Loop>();
            nonZeroTurningLoop = this;
            SelfSplitZeroTurningLoops(ref zeroTurningLoopList, ref nonZeroTurningLoop, 0);
            return zeroTurningLoopList.Count > 0 ? true : false;
        }

        /// <summary>
        /// Removes one spike vertex at a time, a vertex whose two neighbours lie in the same
        /// direction from it. Each removal changes the neighbours' angles, so the split recurses on
        /// the rebuilt loop from index 0. The recursion always runs on the loop where the split
        /// began, so every rebuilt remainder gets that loop as its ParentLoop. A remainder with
        /// only two vertices is itself an out-and-back segment and moves to the zero-turning list.
        /// </summary>
        private void SelfSplitZeroTurningLoops(ref List<Loop> zeroTurningLoopList, ref Loop nonZeroTurningLoop, int startIndex)
        {
            if (nonZeroTurningLoop.VertexNum == 2)
            {
                zeroTurningLoopList.Add(nonZeroTurningLoop);
                nonZeroTurningLoop = null;
                return;
            }

            if (startIndex < 0 || startIndex > nonZeroTurningLoop.VertexNum)
            {
                startIndex = 0;
            }

            // The working list drops the closing duplicate so neighbours can be found modulo the
            // distinct vertex count.
            List<Point> points = new List<Point>(nonZeroTurningLoop.Polyline.Points);
            points.RemoveAt(nonZeroTurningLoop.Polyline.Points.Length - 1);
            Point[] pts1 = points.ToArray();
            int n = pts1.Length;
            for (int i = startIndex; i < n; i++)
            {
                int preId = (i - 1 + n) % n;
                int nextId = (i + 1 + n) % n;

                Point pt0 = pts1[preId];
                Point pt1 = pts1[i];
                Point pt2 = pts1[nextId];

                Vector v0 = pt0 - pt1;
                Vector v1 = pt2 - pt1;
                // The spike is classified by which arm is longer, using Length.Compare on squared
                // lengths.
                if (Vector.IsSameDirection(v0, v1))
                {
                    int vLengthComp = Length.Compare(v0.SquareLength, v1.SquareLength);

                    // The previous arm is longer, so the short arm pt1→pt2→pt1 is split off.
                    // Removing pt1 leaves pt0→pt2, which runs along the same line. Example: pt0
                    // (0,0), pt1 (4,0), pt2 (1,0) give v0 (-4,0) and v1 (-3,0). The spike
                    // (4,0),(1,0),(4,0) is split off, and the remainder goes straight from (0,0)
                    // to (1,0).
                    if (vLengthComp == 1)
                    {
                        Point[] ptArray = new Point[] { pt1, pt2, pt1 };
                        zeroTurningLoopList.Add(new Loop(new Polyline(ptArray), 0));
                        points.RemoveAt(i);
                        points.Add(points[0]);
                        nonZeroTurningLoop = new Loop(new Polyline(points), parentLoop: this);
                        SelfSplitZeroTurningLoops(ref zeroTurningLoopList, ref nonZeroTurningLoop, 0);
                        return;
                    }
                    else if (vLengthComp == -1)
                    {
                        // Mirror case: the next arm is longer, so the spike pt1→pt0→pt1 is split
                        // off and pt1 is removed, leaving pt0→pt2 along the same line.
                        Point[] ptArray = new Point[] { pt1, pt0, pt1};
                        zeroTurningLoopList.Add(new Loop(new Polyline(ptArray), 0));
                        points.RemoveAt(i);
                        points.Add(points[0]);   
                            
                        nonZeroTurningLoop = new Loop(new Polyline(points), parentLoop: this);
                        SelfSplitZeroTurningLoops(ref zeroTurningLoopList, ref nonZeroTurningLoop, 0);
                        return;
                    }
                    else
                    {
                        // Equal arms mean pt0 and pt2 coincide. pt1 is removed along with one of
                        // the two coinciding points, so the remainder has no zero-length edge.
                        Point[] ptArray = new Point[] { pt1, pt0, pt1 };
                        zeroTurningLoopList.Add(new Loop(new Polyline(ptArray), 0));
                        points.RemoveAt(i);
                        // When i is 0, preId is the last index. Removing index 0 shifts the list,
                        // so index 0 is removed again, which deletes the old pt2. It coincides
                        // with pt0, so the geometry that remains is the same.
                        if (i == 0)
                        {
                            points.RemoveAt(0);
                        }
                        else
                        {
                            points.RemoveAt(preId);
                        }

                        points.Add(points[0]);
                        // points now includes the closing duplicate, so more than two entries
                        // means at least two distinct vertices remain. Only then is a new
                        // remainder built and split further.
                        if (points.Count > 2)
                        {
                            nonZeroTurningLoop = new Loop(new Polyline(points), parentLoop: this);
                            SelfSplitZeroTurningLoops(ref zeroTurningLoopList, ref nonZeroTurningLoop, 0);
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the sweep if it has not run yet. This loop is then passed as the only entry of the
        /// loop array, at index 0, so every loop id the intersections carry must be 0.
        /// </summary>
        private List<IntersectionPoint> ChooseValidSelfIntersections()
        {
            if(!BeSelfIntersectChecked)
            {
                CheckSelfIntersections();
            }

            Loop[] loopArr = new Loop[] { this };
            IntersectionPoint[] intersectionArr = Intersections.ToArray();

            return ChooseValidIntersections(loopArr, intersectionArr);
        }

        /// <summary>
        /// For each point, the code first decides per side whether the point sits at the start of
        /// its edge: a zero rate on a short edge, or rate times edge length below the fixed
        /// threshold on a longer edge. Points inside both edges are kept at once. Points at the
        /// start of exactly one edge are judged by the neighbouring vertices, and points at the
        /// start of both edges by the edge directions around the shared vertex.
        /// </summary>
        private static List<IntersectionPoint> ChooseValidIntersections(Loop[] loopArr, IntersectionPoint[] allIPArr)
        {
            List<IntersectionPoint> validList = new List<IntersectionPoint>();
            int length = allIPArr.Length;
            for(int i = 0; i < length; i++)
            {
                int loopId0 = allIPArr[i].Loop0Id;
                int lineId0 = allIPArr[i].Line0Id;
                double lengthL0 = loopArr[loopId0].Polyline.Edge(lineId0).Vector.Length;
                double rate0 = allIPArr[i].Rate0;

                int loopId1 = allIPArr[i].Loop1Id;
                int lineId1 = allIPArr[i].Line1Id;
                double lengthL1 = loopArr[loopId1].Polyline.Edge(lineId1).Vector.Length;
                double rate1 = allIPArr[i].Rate1;

                // The first branch holds when neither side is at an edge start. Given that it
                // failed, the else-if holds exactly when one side is at a start. The final else
                // covers points at the start of both edges.
                if ( !((Line.IsRateZero(rate0) && Line.IsShortLineLength(lengthL0)) ||
                    (rate0 * lengthL0 < 2.0000000000000002E-07 && !Line.IsShortLineLength(lengthL0)) ||
                    (Line.IsRateZero(rate1) && Line.IsShortLineLength(lengthL1)) ||
                    (rate1* lengthL1 < 2.0000000000000002E-07 && !Line.IsShortLineLength(lengthL1))) )
                {
                    validList.Add(allIPArr[i]);
                    continue;
                }
                else if(!((Line.IsRateZero(rate0) && Line.IsShortLineLength(lengthL0)) ||
                    (rate0 * lengthL0 < 2.0000000000000002E-07 && !Line.IsShortLineLength(lengthL0))) ||
                    !((Line.IsRateZero(rate1) && Line.IsShortLineLength(lengthL1)) ||
                    (rate1* lengthL1 < 2.0000000000000002E-07 && !Line.IsShortLineLength(lengthL1))) )
                {
                    // If side 1 is the one at its edge start, the point is swapped. From here on,
                    // side 0 is the edge whose start vertex holds the point, and side 1 is the
                    // edge passing through it.
                    if ( (Line.IsRateZero(rate1) && Line.IsShortLineLength(lengthL1)) ||
                        (rate1 * lengthL1 < 2.0000000000000002E-07 && !Line.IsShortLineLength(lengthL1)) )
                    {
                        allIPArr[i].Swap();
                    }

                    loopId0 = allIPArr[i].Loop0Id;
                    lineId0 = allIPArr[i].Line0Id;

                    loopId1 = allIPArr[i].Loop1Id;
                    lineId1 = allIPArr[i].Line1Id;

                    int vNum1 = loopArr[loopId1].VertexNum;
                    int vNum0 = loopArr[loopId0].VertexNum;

                    // index is the vertex holding the point; preId and nextId are its neighbours
                    // on loop 0.
                    int index = lineId0;
                    int preId = (index - 1 + vNum0) % vNum0;
                    int nextId = (index + 1) % vNum0;

                    Point prePt = loopArr[loopId0].Polyline.Points[preId];
                    Point nextPt = loopArr[loopId0].Polyline.Points[nextId];

                    double A, B, C;
                    loopArr[loopId1].Polyline.Edge(lineId1).GetLineFuncParameters(out A, out B, out C);

                    // Evaluates the line equation of the side-1 edge at both neighbours. funcNext
                    // belongs to the previous vertex and funcPre to the next vertex. Opposite
                    // non-zero signs mean loop 0 passes from one side of that edge to the other at
                    // this vertex, so the point is kept.
                    double funcNext = A * prePt.X + B * prePt.Y + C;
                    double funcPre = A * nextPt.X + B * nextPt.Y + C;

                    int funcNextCompare = Length.Compare(funcNext, 0);
                    int funcPreCompare = Length.Compare(funcPre, 0);
                    if( (funcNextCompare < 0 && funcPreCompare > 0) || (funcNextCompare > 0 && funcPreCompare < 0) )
                    {
                        validList.Add(allIPArr[i]);
                    }
                    else if(funcPreCompare == 0)
                    {
                        Vector lVec1 = loopArr[loopId1].Polyline.Edge(lineId1).Vector;
                        Vector lVec0 = loopArr[loopId0].Polyline.Edge(lineId0).Vector;
                        // The next vertex lies on the side-1 line, so edge lineId0 runs along that
                        // edge. The point is kept only when the two edges point in opposite
                        // directions.
                        if (Vector.Dot(lVec1, lVec0) < 0.0)
                        {
                            validList.Add(allIPArr[i]);
                        }
                    }
                    else if(funcNextCompare == 0)
                    {
                        Vector lVec1 = loopArr[loopId1].Polyline.Edge(lineId1).Vector;
                        Vector lVec0 = loopArr[loopId0].Polyline.Edge(preId).Vector;
                        if (Vector.Dot(lVec1, lVec0) < 0.0)
                        {
                            validList.Add(allIPArr[i]);
                        }
                        else if (Vector.Dot(lVec1, lVec0) > 0)
                        {
                            // Here the previous edge lies along the side-1 line in the same
                            // direction. The walk goes back on loop 0 to the first vertex off that
                            // line, tId, so edgePt is the vertex where loop 0 joined the line. The
                            // do-while stops only if some vertex lies off the line.
                            int tId = preId;
                            Point tPt;
                            double tFunc;
                            do
                            {
                                tId = (tId - 1 + vNum0) % vNum0;
                                tPt = loopArr[loopId0].Polyline.Points[tId];
                                tFunc = A * tPt.X + B * tPt.Y + C;
                            } while (Length.IsZero(tFunc));

                            Point edgePt = loopArr[loopId0].Polyline.Points[(tId + 1) % vNum0];

                            int ttId = lineId1;
                            Point nextEdgePt;
                            double nextEdgeFunc;
                            do
                            {
                                ttId = (ttId - 1 + vNum1) % vNum1;
                                nextEdgePt = loopArr[loopId1].Polyline.Points[ttId];
                                nextEdgeFunc = A * nextEdgePt.X + B * nextEdgePt.Y + C;
                            } while (Length.IsZero(nextEdgeFunc));

                            // A matching walk back on loop 1 finds ttId, its last vertex off the
                            // line before edge lineId1. pLine therefore spans loop 1's collinear
                            // run, from the vertex after ttId to the end of edge lineId1.
                            Line pLine = new Line(loopArr[loopId1].Polyline.Points[(ttId + 1) % vNum1], loopArr[loopId1].Polyline.Edge(lineId1).End);

                            // The point is kept in two cases. In the first, loop 0 joined the line
                            // inside loop 1's run, and its vertex before the run (tId) and its
                            // vertex after the point lie on opposite sides. In the second, loop 0
                            // joined outside the run, and loop 1's vertex before its run is on the
                            // same side as loop 0's next vertex.
                            if((pLine.IsPointInLine(edgePt) && (tFunc * funcPre < 0.0)) || (!pLine.IsPointInLine(edgePt) && (nextEdgeFunc * funcPre > 0.0)))
                            {
                                validList.Add(allIPArr[i]);
                            }
                        }
                    }
                }
                else
                {
                    // Both sides start at this point, so it is a vertex of both loops. Each loop
                    // contributes the direction of its outgoing edge and the reversed direction of
                    // its incoming edge, both measured from the shared vertex.
                    int preIndexL0 = lineId0 == 0 ? loopArr[loopId0].VertexNum - 1 : lineId0 - 1;
                    int preIndexL1 = lineId1 == 0 ? loopArr[loopId1].VertexNum - 1 : lineId1 - 1;

                    Line line00 = loopArr[loopId0].Polyline.Edge(lineId0);
                    Line line01 = loopArr[loopId0].Polyline.Edge(preIndexL0);
                    Line line10 = loopArr[loopId1].Polyline.Edge(lineId1);
                    Line line11 = loopArr[loopId1].Polyline.Edge(preIndexL1);

                    Vector cLineVecL0 = (line00.End - line00.Start);
                    Vector cLineVecPreL0 = (line01.Start - line01.End);
                    Vector cLineVecL1 = (line10.End - line10.Start);
                    Vector cLineVecPreL1 = (line11.Start - line11.End);

                    // area is the cross product of loop 0's two directions. areaT0 and areaT1
                    // solve cLineVecL1 = areaT0·cLineVecL0 + areaT1·cLineVecPreL0 by Cramer's
                    // rule. Both positive means loop 1's outgoing direction lies strictly inside
                    // the wedge between loop 0's arms. One zero and one positive means it lies
                    // along an arm; anything else is outside. The S values repeat this for loop
                    // 1's incoming direction.
                    double area = cLineVecL0.X * cLineVecPreL0.Y - cLineVecL0.Y * cLineVecPreL0.X;
                    double areaT0 = (cLineVecPreL0.Y * cLineVecL1.X - cLineVecPreL0.X * cLineVecL1.Y) / area;
                    double areaT1 = (cLineVecL0.X * cLineVecL1.Y - cLineVecL0.Y * cLineVecL1.X) / area;

                    bool bFirstIntersected = (Length.Compare(areaT0, 0) == 1 && Length.Compare(areaT1, 0) == 1) ? true : false;

                    bool bSecondIntersected = (Length.Compare(areaT0, 0) == 0 && Length.Compare(areaT1, 0) == 1)
                        || (Length.Compare(areaT0, 0) == 1 && Length.Compare(areaT1, 0) == 0) ? true : false;

                    bool bThirdIntersected = !(bFirstIntersected || bSecondIntersected);

                    double areaS0 = (cLineVecPreL0.Y * cLineVecPreL1.X - cLineVecPreL0.X * cLineVecPreL1.Y) / area;
                    double areaS1 = (cLineVecL0.X * cLineVecPreL1.Y - cLineVecL0.Y * cLineVecPreL1.X) / area;

                    bool bFirstIntersectedS = (Length.Compare(areaS0, 0) == 1 && Length.Compare(areaS1, 0) == 1) ? true : false;

                    bool bSecondIntersectedS = (Length.Compare(areaS0, 0) == 0 && Length.Compare(areaS1, 0) == 1)
                        || (Length.Compare(areaS0, 0) == 1 && Length.Compare(areaS1, 0) == 0) ? true : false;

                    bool bThirdIntersectedS = !(bFirstIntersectedS || bSecondIntersectedS);

                    // Example: L0 (1,0) and PreL0 (0,1) give area 1. Loop 1 leaving along (1,1)
                    // gives areaT0 = 1 and areaT1 = 1, inside the wedge. Arriving along (-1,-1)
                    // gives areaS0 = -1 and areaS1 = -1, outside. Loop 1 therefore passes through
                    // the wedge, and the point is kept. A direction along an arm also keeps the
                    // point unless the two outgoing directions agree.
                    if ( (bFirstIntersected && bThirdIntersectedS) || (bThirdIntersected && bFirstIntersectedS)
                        || ((bSecondIntersected || bSecondIntersectedS) && 
                           !Vector.IsSameDirection(cLineVecL0, cLineVecL1)))
                    {
                        validList.Add(allIPArr[i]);
                    }
                }
            }

            return validList;
        }

        /// <summary>
        /// Returns the cached direction if there is one. A known turning number of 0 gives
        /// Undefined; otherwise CheckTurningDir computes and caches the direction.
        /// </summary>
        public TurningDirection GetTurningDir()
        {
            if(bTurningDirChecked)
            {
                return turningDir;
            }

            int turningValue = 0;
            if(TryGetTurningNumber(out turningValue))
            {
                if(turningValue == 0)
                {
                    bTurningDirChecked = true;
                    turningDir = TurningDirection.Undefined;
                    return turningDir;
                }
            }

            CheckTurningDir();

            return turningDir;
        }

        /// <summary>
        /// 一阶自交自切后获得的环一定是一个转角为1或2的环，模拟OblaLio方式获得准确方向
        /// </summary>
        private bool CheckTurningDir()
        {
            // The result and flag are set before any work, so every early return leaves Undefined
            // cached. Spikes are stripped first. A loop made entirely of spikes has no direction,
            // and a spike-free remainder that still crosses itself keeps Undefined. Otherwise the
            // remainder's leftmost vertex decides, and the result is written straight into this
            // loop's turningDir through the out argument.
            turningDir = TurningDirection.Undefined;
            bTurningDirChecked = true;

            int turningValue = 0;
            if (TryGetTurningNumber(out turningValue))
            {
                if(turningValue == 0)
                {
                    return false;
                }
            }

            List<Loop> zeroTurningLoopList;
            Loop nonZeroTurningLoop;
            //先把特征点为冒尖的点去掉，保证下一步不会分离出转角最大值为2的环
            SelfSplitZeroTurningLoops(out zeroTurningLoopList, out nonZeroTurningLoop);

            if(nonZeroTurningLoop == null)
            {
                return false;
            }

            if (nonZeroTurningLoop.IsTurningDirChanged())
            {
                return true;
            }

            return nonZeroTurningLoop.CheckTurningDir(out turningDir);
        }

        /// <summary>
        /// A self-crossing loop gives true with Undefined, and a two-vertex loop gives false.
        /// Otherwise the turn is read at the vertex with the smallest X, with ties broken towards
        /// smaller Y. That vertex lies on the convex hull, so the turn there matches the
        /// orientation of a simple loop.
        /// </summary>
        private bool CheckTurningDir(out TurningDirection tD)
        {
            if (IsTurningDirChanged())
            {
                tD = TurningDirection.Undefined;
                return true;
            }

            tD = TurningDirection.Undefined;
            if (polyline.Points.Length == 3)
            {
                tD = TurningDirection.Undefined;
                return false;
            }

            int minPtId = 0;
            Point minPt = polyline.Points[0];
            minPtId = 0;
            // Because the Y test uses >=, the last of several identical minimum points is the one
            // chosen. The closing duplicate is not scanned.
            for (int i = 1; i < polyline.Points.Length - 1; i++)
            {
                if (minPt.X > polyline.Points[i].X ||
                    (minPt.X == polyline.Points[i].X
                    && minPt.Y >= polyline.Points[i].Y))
                {
                    minPtId = i;
                    minPt = polyline.Points[i];
                }
            }

            int preId, nextId;
            // Vertex 0 takes its previous neighbour from index Length-2, the last distinct vertex,
            // skipping the closing duplicate.
            if (minPtId == 0 || minPtId == polyline.Points.Length - 1)
            {
                preId = polyline.Points.Length - 2;
                nextId = 1;
            }
            else
            {
                preId = minPtId - 1;
                nextId = minPtId + 1;
            }

            Vector preVec = polyline.Points[preId] - polyline.Points[minPtId];
            Vector nextVec = polyline.Points[nextId] - polyline.Points[minPtId];

            // Both neighbours lying in the same direction from the corner form a spike, whose turn
            // gives no orientation.
            if (Vector.IsSameDirection(preVec, nextVec))
            {
                return false;
            }

            // A positive Kross of the next-edge vector with the previous-edge vector is read as
            // AntiClockwise.
            if (Vector.Kross(nextVec, preVec) > 0.0)
            {
                tD = TurningDirection.AntiClockwise;
                return true;
            }

            tD = TurningDirection.Clockwise;
            return true;
        }

        /// <summary>
        /// Offsets the loop by edgeOffset in steps. FindMinMaxOffsetValue reports, as negated
        /// values, the smallest and largest offsets at which the bisectors of adjacent vertices
        /// meet. An edgeOffset more negative than the largest meeting offset fails at once. A known
        /// zero turning number also fails.
        /// </summary>
        public bool GeneratePrimaryOffsetLoop(double edgeOffset, out List<Loop> zeroTurningLoopList, out Loop offsetLoop)
        {
            zeroTurningLoopList = null;
            offsetLoop = null;

            int turningValue = 0;
            if (TryGetTurningNumber(out turningValue))
            {
                if (turningValue == 0)
                {
                    return false;
                }
            }

            Loop tLoop = this;
            double minOffsetValue;
            double maxOffsetValue;
            tLoop.FindMinMaxOffsetValue(out minOffsetValue, out maxOffsetValue);
            if(Length.Compare(edgeOffset, maxOffsetValue) == -1)
            {
                return false;
            }

            // Each step offsets by minOffsetValue, subtracts it from what is left, and recomputes
            // the limits on the new loop. zeroTurningLoopList keeps only the latest step's spikes.
            // Example: with edgeOffset -3 and minOffsetValue -2, one step of -2 leaves -1 to apply
            // to the new loop.
            while (Length.Compare(edgeOffset, minOffsetValue) == -1)
            {
                if (!tLoop.GenerateTemporaryOffsetLoop(minOffsetValue, out zeroTurningLoopList, out tLoop))
                {
                    return false;
                }

                edgeOffset -= minOffsetValue;
                tLoop.FindMinMaxOffsetValue(out minOffsetValue, out maxOffsetValue);
                if(edgeOffset < maxOffsetValue)
                {
                    return false;
                }
            }

            // A final offset that leaves no remainder still counts as success if it split off
            // spikes; offsetLoop is then null.
            if(!tLoop.GenerateTemporaryOffsetLoop(edgeOffset, out zeroTurningLoopList, out offsetLoop))
            {
                if(zeroTurningLoopList.Count == 0)
                {
                    return false;
                }
            }

            if (offsetLoop != null)
            {
                // The result records this loop as its parent, so its turning number comes from
                // summing its valid sub-loops.
                offsetLoop.ParentLoop = this;
            }

            return true;
        }

        /// <summary>
        /// offsetArea > |loopArea|则分离出可能的零转角环并将offsetArea减去对应零转角环的面积，此方法只做单次偏移
        /// </summary>
        private bool GenerateTemporaryOffsetLoop(double edgeOffset, out List<Loop> zeroTurningLoopList, out Loop offsetLoop)
        {
            // Makes one offset pass. Each vertex is moved along its bisector by
            // ComputeOffsetPoint, and the closing point is copied from the first.
            // IsPointArrayAbleToFormClosedPolyline must accept the points, with edgeOffset as its
            // distance argument. A vertex that cannot be offset, a spike, fails the whole pass.
            offsetLoop = null;
            zeroTurningLoopList = new List<Loop>();
            Point[] inPts = Polyline.Points;
            int pointCount = inPts.Length - 1;
            Point[] outPts = new Point[inPts.Length];
            for (int i = 0; i < pointCount; i++)
            {
                Point prePt = inPts[(i - 1 + pointCount) % pointCount];
                Point curPt = inPts[i];
                Point nexPt = inPts[(i + 1) % pointCount];

                double sin1;
                if(!ComputeOffsetPoint(edgeOffset, prePt, curPt, nexPt, out outPts[i], out sin1))
                {
                    return false;
                }
            }

            //首尾两点坐标对齐
            outPts[outPts.Length - 1] = outPts[0];

            Point[] ptArr;
            if(!Polyline.IsPointArrayAbleToFormClosedPolyline(outPts, edgeOffset, out ptArr))
            {
                return false;
            }

            Loop offsetL = new Loop(new Polyline(ptArr));
            Loop loopA;

            //分离出自切的冒尖回路，偏移环可能有误，但先当做正确的判断
            offsetL.SelfSplitZeroTurningLoops(out zeroTurningLoopList, out loopA);
            // offsetLoop is the spike-free remainder. It is null when the offset loop consisted
            // only of spikes, and the pass then reports false.
            offsetLoop = loopA;

            return offsetLoop != null ? true : false;
        }

        /// <summary>
        /// Offsetting each vertex by -0.001 gives a ray from the vertex along its bisector, and
        /// each ray is intersected with the next vertex's ray. ComputeOffsetPoint moves a point
        /// -offset/sin1 along the bisector, so distance times sin1 recovers the offset magnitude.
        /// Rays that do not meet ahead of both vertices set the maximum to 1E+16. Both results are
        /// negated at the end. A vertex that cannot be offset stops the search with both values 0.
        /// </summary>
        private void FindMinMaxOffsetValue(out double minOffset, out double maxOffset)
        {
            double oriOffsetValue = 0.001f;

            minOffset = 1E+16f;
            maxOffset = 0;

            Point[] ptArr = Polyline.Points;
            int vNum = ptArr.Length - 1;

            Line[] lineArr = new Line[vNum];
            double[] sineArr = new double[vNum];
            for (int i = 0; i < vNum; i++)
            {
                Point prePt = ptArr[(i - 1 + vNum) % vNum];
                Point curPt = ptArr[i];
                Point nexPt = ptArr[(i + 1) % vNum];

                Point result;
                if(!ComputeOffsetPoint(-oriOffsetValue, prePt, curPt, nexPt, out result, out sineArr[i]))
                {
                    minOffset = 0; //出错的标志
                    return;
                }

                lineArr[i] = new Line(curPt, result);
            }

            for(int i = 0; i < vNum; i++)
            {
                Point pt;
                double rate0, rate1;
                bool bIntersect = Line.FindLinesIntersection(lineArr[i], lineArr[(i + 1) % vNum], out pt, out rate0, out rate1);
                if(bIntersect && rate0 >= 0 && rate1 >= 0)
                {
                    double v = (lineArr[i].Vector.Length * rate0 * sineArr[i]);
                    if(v < minOffset)
                    {
                        minOffset = v;
                    }

                    if (v > maxOffset)
                    {
                        maxOffset = v;
                    }
                }
                else
                {
                    maxOffset = 1E+16f;
                }
            }

            minOffset = -minOffset;
            maxOffset = -maxOffset;
        }

        /// <summary>
        /// v and v1 are unit vectors towards the neighbours, so the square root of 2 + 2·dot is the
        /// length of v + v1; for a right angle, dot is 0 and that length is √2. sin1 is kross
        /// divided by that length, and the point moves -edgeOffset / sin1 along the normalized v +
        /// v1. kross and dot are clamped to [-1, 1] first. sin1 is rounded through float, then
        /// returned as an absolute value capped at 1.
        /// </summary>
        private bool ComputeOffsetPoint(double edgeOffset, Point prePt, Point curPt, Point nexPt, out Point result, out double sin1)
        {
            result = null;
            sin1 = 0;

            Vector v = (prePt - curPt).Normalize();
            Vector v1 = (nexPt - curPt).Normalize();
            double kross = Vector.Kross(v1, v);
            if(kross > 1.0)
            {
                kross = 1.0;
            }
            else if(kross < -1.0)
            {
                kross = -1.0;
            }
            double dot = Vector.Dot(v, v1);
            if (dot > 1.0)
            {
                dot = 1.0;
            }
            else if (dot < -1.0)
            {
                dot = -1.0;
            }

            // dot 1 means both neighbours lie in the same direction: a spike with no bisector, so
            // the offset fails.
            if (Angle.Equals(dot, 1.0))
            {
                return false;
            }

            // dot -1 means a straight vertex, where v + v1 would be zero. The point is instead
            // moved by edgeOffset along (-v.Y, v.X), with sin1 set to 1. Example: v (1,0) gives
            // direction (0,1), so an edgeOffset of 2 moves the point by (0,2).
            if(Angle.Equals(dot, -1.0))
            {
                Direction dir = new Direction(-v.Y, v.X);
                Vector vecT = new Vector(dir.X * edgeOffset, dir.Y * edgeOffset);
                result = curPt + vecT;
                sin1 = 1.0;
                return true;
            }

            sin1 = (float)(kross / Math.Sqrt(2 + 2 * dot));

            {
                double length1 = -edgeOffset / sin1;

                Vector v2 = (v + v1).Normalize() * length1;

                result = curPt + v2;
                sin1 = Math.Abs(sin1) > 1.0 ? 1.0 : Math.Abs(sin1);
                return true;
            }
        }

        #region 静态方法

        /// <summary>
        /// Intersects two different loops. The same object, two zero-turning loops, or disjoint
        /// boxes give an empty list. When invalid points are to be removed, the loops and their ids
        /// are swapped if needed so that a zero-turning loop, if there is one, becomes loop 0. Only
        /// edges near the overlap of the two boxes are paired.
        /// </summary>
        public static void FindIntersectionsBetweenLoops(Loop loop0, int loop0Id, Loop loop1, int loop1Id, out List<IntersectionPoint> outIPList, bool bRemoveInvalidIntersection = true)
        {
            outIPList = new List<IntersectionPoint>();

            if (loop0 == loop1)
            {
                return;
            }

            //如果两条曲线都是0转角的线，当两线在端点处相交时，会判定为出错
            if ((loop0.Turning == 0) && (loop1.Turning == 0))
            {
                return;
            }

            if(!loop0.Box.Intersects(loop1.Box))
            {
                return;
            }

            if(loop0.Turning != 0 && loop1.Turning == 0 && bRemoveInvalidIntersection)
            {
                Loop lT = loop0;
                loop0 = loop1;
                loop1 = lT;

                int iT = loop0Id;
                loop0Id = loop1Id;
                loop1Id = iT;
            }

            int[] eIdx0, eIdx1;
            GetMaybeIntersectedEdgeIndex(loop0, loop1, out eIdx0, out eIdx1);
            if (eIdx0 == null || eIdx1 == null)
            {
                return;
            }

            List<IntersectionPoint>[] ipListArr = new List<IntersectionPoint>[eIdx0.Length];
            // Each task handles one loop-0 edge and writes only its own slot of ipListArr, so no
            // list is shared between threads. The merge below keeps loop-0 edge order.
            Parallel.For(0, eIdx0.Length, (int i) =>
                {
                    ipListArr[i] = FindAllIntersectionsBetweenLoops(loop0, loop0Id, loop1, loop1Id, eIdx0[i], eIdx1);
                });

            List<IntersectionPoint> allIntersectionList = new List<IntersectionPoint>();
            foreach(var ip in ipListArr)
            {
                allIntersectionList.AddRange(ip);
            }

            if(bRemoveInvalidIntersection)
            {
                // The array is indexed by loop id, so ids must be non-negative. Slots between the
                // two ids stay null; ChooseValidIntersections reaches loops only through the ids
                // the points carry.
                Loop[] loopArr = new Loop[Math.Max(loop0Id, loop1Id) + 1];
                loopArr[loop0Id] = loop0;
                loopArr[loop1Id] = loop1;

                allIntersectionList = ChooseValidIntersections(loopArr, allIntersectionList.ToArray());
            }

            //针对一个转角为0的环和一个非0的环交于一点，且该点为转角零环的上端点
            if((loop0.Turning == 0) && loop1.Turning != 0 && bRemoveInvalidIntersection)
            {
                // When a zero-turning loop meets a non-zero one, only pairs are reported: two
                // valid points on the same loop-1 edge, within the fixed squared distance of each
                // other. Each pair becomes one new point whose two edges are the pair's loop-0
                // edges, with both loop ids taken from loop 0. All other points are dropped in
                // this case.
                allIntersectionList.Sort(IntersectionPointComparerInLoop0.Default);
                IntersectionPoint[] vipArr = allIntersectionList.ToArray();
                for(int i = 0; i < vipArr.Length; i++)
                {
                    for(int j = i + 1; j < vipArr.Length; j++)
                    {
                        if(vipArr[i].Line1Id == vipArr[j].Line1Id && 
                            ((Point)vipArr[i] - (Point)vipArr[j]).SquareLength < 4.0000000000000006E-14)
                        {
                            outIPList.Add(new IntersectionPoint(new Point(vipArr[i].X, vipArr[i].Y), vipArr[i].Line0Id, vipArr[j].Line0Id, vipArr[i].Rate0, vipArr[j].Rate0, vipArr[i].Loop0Id, vipArr[j].Loop0Id));
                        }
                    }
                }
            }
            else
            {
                outIPList = allIntersectionList;
            }
        }

        /// <summary>
        /// Tests one loop-0 edge against every candidate loop-1 edge and records proper crossings
        /// with their rates. For overlapping collinear edges, coinciding starts give a single point
        /// with both rates 0. Otherwise, each start lying on the other edge gives a point with rate
        /// 0 on its own edge and a clamped rate on the host edge, taken from X differences unless
        /// the host edge is vertical.
        /// </summary>
        private static List<IntersectionPoint> FindAllIntersectionsBetweenLoops(Loop loop0, int loop0Id, Loop loop1, int loop1Id, int eIndex0, int[] eIndices1)
        {
            List<IntersectionPoint> allIPList = new List<IntersectionPoint>();
            Line l0 = loop0.Polyline.Edge(eIndex0);
            for (int i = 0; i < eIndices1.Length; i++)
            {
                Line l1 = loop1.Polyline.Edge(eIndices1[i]);
                Point iPts;
                double iRate0, iRate1;
                TwoLineSegsRelation relation = Line.FindLineSegIntersection(l0, l1, out iPts, out iRate0, out iRate1);
                if (relation == TwoLineSegsRelation.NotParallelAndOneIntersection)
                {
                    allIPList.Add(new IntersectionPoint(iPts, eIndex0, eIndices1[i], iRate0, iRate1, loop0Id, loop1Id));
                }
                else if (relation == TwoLineSegsRelation.HasSharedRegionAndOneStartPointInOtherLine)
                {
                    //当l0直线段和l1直线段有交集，且直线段一条l1的起点位于另一条直线段l0上
                    if((l0.Start - l1.Start).SquareLength < 4.0000000000000006E-14)
                    {
                        allIPList.Add(new IntersectionPoint(new Point(l0.Start.X, l0.Start.Y), eIndex0, eIndices1[i], 0, 0, loop0Id, loop1Id));
                        continue;
                    }

                    if (l0.IsPointInLine(l1.Start))
                    {
                        if (!Length.Equals(l0.Start.X, l0.End.X))
                        {
                            iRate0 = (l1.Start.X - l0.Start.X) / (l0.End.X - l0.Start.X);
                        }
                        else
                        {
                            iRate0 = (l1.Start.Y - l0.Start.Y) / (l0.End.Y - l0.Start.Y);
                        }

                        if (iRate0 < 0)
                        {
                            iRate0 = 0;
                        }

                        iRate1 = 0;
                        allIPList.Add(new IntersectionPoint(new Point(l1.Start.X, l1.Start.Y), eIndex0, eIndices1[i], iRate0, iRate1, loop0Id, loop1Id));
                    }

                    if (l1.IsPointInLine(l0.Start))
                    {
                        //当l0直线l1直线重合时该方程不成立
                        if (!Length.Equals(l1.Start.X, l1.End.X))
                        {
                            iRate1 = (l0.Start.X - l1.Start.X) / (l1.End.X - l1.Start.X);
                        }
                        else
                        {
                            iRate1 = (l0.Start.Y - l1.Start.Y) / (l1.End.Y - l1.Start.Y);
                        }

                        if (iRate1 < 0)
                        {
                            iRate1 = 0;
                        }

                        iRate0 = 0;
                        allIPList.Add(new IntersectionPoint(new Point(l0.Start.X, l0.Start.Y), eIndex0, eIndices1[i], iRate0, iRate1, loop0Id, loop1Id));
                    }
                }
            }

            return allIPList;
        }

        /// <summary>
        /// Reads corner 0 as the minimum and corner 2 as the maximum of each box, so Box.Corners
        /// must list them in that order. For each loop it keeps the edges not lying wholly beyond
        /// one side of the boxes' overlap. Both outputs are left null when either list is empty.
        /// </summary>
        private static void GetMaybeIntersectedEdgeIndex(Loop loop0, Loop loop1, out int[] eIdx0, out int[] eIdx1)
        {
            eIdx0 = null;
            eIdx1 = null;

            Point[] c0 = loop0.Box.Corners.ToArray();
            double minX0 = c0[0].X;
            double minY0 = c0[0].Y;
            double maxX0 = c0[2].X;
            double maxY0 = c0[2].Y;

            Point[] c1 = loop1.Box.Corners.ToArray();
            double minX1 = c1[0].X;
            double minY1 = c1[0].Y;
            double maxX1 = c1[2].X;
            double maxY1 = c1[2].Y;

            if (minX0 > maxX1 || maxX0 < minX1 || minY0 > maxY1 || maxY0 < minY1)
            {
                return;
            }

            double minX = minX0 > minX1 ? minX0 : minX1;
            double maxX = maxX0 < maxX1 ? maxX0 : maxX1;
            double minY = minY0 > minY1 ? minY0 : minY1;
            double maxY = maxY0 < maxY1 ? maxY0 : maxY1;

            List<int> temp0 = new List<int>();
            int n0 = loop0.VertexNum;
            for (int i = 0; i < n0; i++)
            {
                Point pt0 = loop0.Polyline.Points[i];
                // Points[i + 1] needs no wrap, because the closing duplicate keeps the last edge's
                // end index within the array.
                Point pt1 = loop0.Polyline.Points[(i + 1)];

                // An edge is skipped only when both of its ends lie beyond the same side of the
                // overlap. This is a box filter, so a kept edge may still miss the other loop.
                if ((Length.Compare(pt0.X, minX) == -1 && Length.Compare(pt1.X, minX) == -1) ||
                    (Length.Compare(pt0.X, maxX) == 1 && Length.Compare(pt1.X, maxX) == 1) ||
                    (Length.Compare(pt0.Y, minY) == -1 && Length.Compare(pt1.Y, minY) == -1) ||
                    (Length.Compare(pt0.Y, maxY) == 1 && Length.Compare(pt1.Y, maxY) == 1))
                {
                    continue;
                }

                temp0.Add(i);
            }

            if (temp0.Count == 0)
            {
                return;
            }

            List<int> temp1 = new List<int>();
            int n1 = loop1.VertexNum;
            for (int i = 0; i < n1; i++)
            {
                Point pt0 = loop1.Polyline.Points[i];
                Point pt1 = loop1.Polyline.Points[(i + 1)];

                if ((Length.Compare(pt0.X, minX) == -1 && Length.Compare(pt1.X, minX) == -1) ||
                    (Length.Compare(pt0.X, maxX) == 1 && Length.Compare(pt1.X, maxX) == 1) ||
                    (Length.Compare(pt0.Y, minY) == -1 && Length.Compare(pt1.Y, minY) == -1) ||
                    (Length.Compare(pt0.Y, maxY) == 1 && Length.Compare(pt1.Y, maxY) == 1))
                {
                    continue;
                }

                temp1.Add(i);
            }

            if (temp1.Count == 0)
            {
                return;
            }

            eIdx0 = temp0.ToArray();
            eIdx1 = temp1.ToArray();
        }

        #endregion

        #region 封装于CAD的SC::Loop

        /// <summary>
        /// With no crossings between the box outline and the loop, or only crossings at the start
        /// of box edges, the corners decide. All corners on the boundary, or a mix of inside and
        /// outside, gives Boundary; no corner outside gives Inside; otherwise the answer is
        /// Outside. Any other crossing means the loop cuts the box, so the answer is Boundary.
        /// </summary>
        public Containment GetContainment(Box box)
        {
            if (box.IsEmpty)
            {
                return Containment.Error;
            }

            if (!this.Box.Intersects(box))
            {
                return Containment.Outside;
            }

            bool bAllInsideOrBoundary = true;
            bool bAllBoundary = true;
            bool bAllOutsideOrBoundary = true;

            Point[] cPts = box.Corners.ToArray();
            foreach (Point p in cPts)
            {
                Containment c = GetContainment(p);
                if (c == Containment.Inside)
                {
                    bAllOutsideOrBoundary = false;
                    bAllBoundary = false;
                }

                if (c == Containment.Outside)
                {
                    bAllBoundary = false;
                    bAllInsideOrBoundary = false;
                }
            }

            List<IntersectionPoint> ipList = new List<IntersectionPoint>();

            // A box whose corner 0 equals corner 1 or corner 3 is flat, so its outline is not
            // intersected and the corners alone decide.
            if (cPts[0] != cPts[1] && cPts[0] != cPts[3])
            {
                FindIntersectionsBetweenLoops(box.Loop, 0, this, 1, out ipList, false);
            }

            if (ipList.Count == 0 || ipList.All(ip => Line.IsRateZero(ip.Rate0)))
            {
                if (bAllBoundary || (!bAllInsideOrBoundary && !bAllOutsideOrBoundary))
                {
                    return Containment.Boundary;
                }
                else if (bAllInsideOrBoundary)
                {
                    return Containment.Inside;
                }
                else
                {
                    return Containment.Outside;
                }
            }
            else
            {
                return Containment.Boundary;
            }
        }

        /// <summary>
        /// Even-odd test: an odd wn means Inside. Edges strictly spanning the point's height use
        /// Line.IsPointOnRightSide. A vertex at exactly that height is counted only as the start of
        /// an edge, so each one is handled once: if it lies left of the point, a pass-through adds
        /// 1 and a turn-back adds 2. A point on any of these is Boundary.
        /// </summary>
        public Containment GetContainment(Point point)
        {
            if (point == null)
            {
                return Containment.Error;
            }

            if (!this.Box.Contains(point))
            {
                return Containment.Outside;
            }

            int vNum = VertexNum;
            int wn = 0;

            Point[] vPts = Polyline.Points;

            for (int i = 0; i < vNum; i++)
            {
                //预置边缘点的两边点，先假设多边形非简单多边形
                int preId = (i - 1 + vNum) % vNum;
                Point preP = vPts[preId];
                Point p0 = vPts[i];
                Point p1 = vPts[i + 1];

                int startCompY = (Length.Compare(point.Y, p0.Y));
                int endCompY = (Length.Compare(point.Y, p1.Y));
                // A compare result of 1 means the point is higher than that end. The first two
                // tests skip edges whose ends are both strictly below, or both strictly above, the
                // point.
                if (startCompY != 1 || endCompY != 1)
                {
                    if (startCompY != -1 || endCompY != -1)
                    {
                        if ((startCompY == 1 && endCompY == -1) || (startCompY == -1 && endCompY == 1))
                        {
                            Line line = Polyline.Edge(i);
                            if (line.IsPointInLine(point))
                                return Containment.Boundary;

                            if (line.IsPointOnRightSide(point))
                                wn++;
                        }
                        else if (startCompY == 0)
                        {
                            if ((Length.Compare(p1.Y, p0.Y) == 1 && Length.Compare(p0.Y, preP.Y) == 1)
                                || (Length.Compare(p1.Y, p0.Y) == -1 && Length.Compare(p0.Y, preP.Y) == -1))
                            {
                                if (Length.Compare(point.X, p0.X) == 1)
                                    wn++;
                                else if (Length.Equals(point.X, p0.X))
                                    return Containment.Boundary;
                            }
                            else if ((Length.Compare(p1.Y, p0.Y) == 1 && Length.Compare(preP.Y, p0.Y) == 1)
                                || (Length.Compare(p1.Y, p0.Y) == -1 && Length.Compare(preP.Y, p0.Y) == -1))
                            {
                                if (Length.Compare(point.X, p0.X) == 1)
                                    wn += 2;
                                else if (Length.Equals(point.X, p0.X))
                                    return Containment.Boundary;
                            }
                            else if ((!Length.Equals(preP.Y, p0.Y) && Length.Equals(p0.Y, p1.Y)))
                            {
                                // Handles a horizontal run starting at p0. The run's X range is
                                // collected while vertices stay at its height, and p1 becomes the
                                // first vertex after the run. A point within the range is
                                // Boundary. For a point to the right, the vertices before and
                                // after the run decide: same side adds 2, opposite sides adds 1.
                                // Example: preP (0,-1), run (1,0)–(3,0), next (4,1), point (5,0)
                                // gives +1.
                                double minX = (p0.X < p1.X) ? p0.X : p1.X;
                                double maxX = (p0.X > p1.X) ? p0.X : p1.X;

                                int index = (i + 2) % vNum; ;
                                while (Length.Equals(vPts[index].Y, p1.Y))
                                {
                                    minX = (vPts[index].X < minX) ? vPts[index].X : minX;
                                    maxX = (vPts[index].X > maxX) ? vPts[index].X : maxX;

                                    index = (index + 1) % vNum;
                                }

                                p1 = Polyline.Points[index];
                                if (Length.Compare(point.X, minX) == 1 || Length.Compare(point.X, minX) == 0)
                                {
                                    if (Length.Compare(point.X, maxX) == -1 || Length.Compare(point.X, maxX) == 0)
                                    {
                                        return Containment.Boundary;
                                    }
                                }

                                if (Length.Compare(point.X, minX) != -1)
                                {
                                    if ((Length.Compare(p1.Y, p0.Y) == 1 && Length.Compare(preP.Y, p0.Y) == 1) ||
                                        (Length.Compare(p1.Y, p0.Y) == -1 && Length.Compare(preP.Y, p0.Y) == -1))
                                    {
                                        wn += 2;
                                    }
                                    else if ((Length.Compare(p1.Y, p0.Y) == 1 && Length.Compare(preP.Y, p0.Y) == -1) ||
                                        (Length.Compare(p1.Y, p0.Y) == -1 && Length.Compare(preP.Y, p0.Y) == 1))
                                    {
                                        wn += 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Any even count, including 0, means Outside.
            if (wn % 2 != 1)
            {
                return Containment.Outside;
            }

            return Containment.Inside;
        }

        /// <summary>
        /// 为该回路的凹凸属性而求出该线与改回路所有交点
        /// </summary>
        public List<Point> FindIntersectionsWithLine(Line line, bool bRemoveBoundaryIntersect, bool bLineHorizontal = false)
        {
            // Intersects the unbounded line through line with the loop and sorts the points along
            // its dominant axis. Each consecutive pair whose midpoint is Inside is kept, or on the
            // Boundary when bRemoveBoundaryIntersect is false. Pairs are appended independently,
            // so a point shared by two kept spans appears twice.
            List<Point> intersections = new List<Point>();

            foreach (KeyValuePair<Point, int> resPair in FindIntersectionsWithLineImp(line, bRemoveBoundaryIntersect, bLineHorizontal))
            {
                intersections.Add(resPair.Key);
            }

            if(Math.Abs(line.End.X - line.Start.X) > Math.Abs(line.End.Y - line.Start.Y))
            {
                intersections.Sort(PointComparerByX.Default);
            }
            else
            {
                intersections.Sort(PointComparerByY.Default);
            }

            List<Point> pList = new List<Point>();
            int n = intersections.Count;
            for (int i = 0; i < n - 1; i++)
            {
                Point pt1 = intersections[i];
                Point pt2 = intersections[i + 1];
                Point pt = new Point((pt1.X + pt2.X) / 2, (pt1.Y + pt2.Y) / 2);
                Containment containment = GetContainment(pt);
                if ((containment == Containment.Boundary && !bRemoveBoundaryIntersect) || (containment == Containment.Inside))
                {
                    pList.Add(intersections[i]);
                    pList.Add(intersections[i + 1]);
                }
            }

            return pList;
        }

        /// <summary>
        /// 为该回路的凹凸属性而求出该半线与改回路所有交点
        /// </summary>
        public List<KeyValuePair<Point, int>> FindIntersectionsWithHalfLine(Point origin, Direction dir)
        {
            // Builds a line from origin along dir, intersects it with the loop over its full
            // extent, and keeps only points strictly ahead of origin, judged by the sign of their
            // dot product with dir. Points at origin are excluded. Each kept point keeps its
            // vertex or edge index.
            List<KeyValuePair<Point, int>> pList = new List<KeyValuePair<Point, int>>();
            Line tempLine = new Line(origin, new Point(origin.X + dir.X, origin.Y + dir.Y));
            List<KeyValuePair<Point, int>> intersections = FindIntersectionsWithLineImp(tempLine, false, false);
            Vector vec = new Vector(dir.X, dir.Y);
            foreach (KeyValuePair<Point, int> resPair in intersections)
            {
                if(Vector.Dot(resPair.Key - origin, vec) > 0.0)
                {
                    pList.Add(resPair);
                }
            }

            return pList;
        }

        private List<KeyValuePair<Point, int>> FindIntersectionsWithLineImp(Line line, bool bRemoveBoundaryIntersect, bool bLineHorizontal = false)
        {
            // Rotates the loop about line.Start so the line becomes horizontal, finds where the
            // rotated loop meets origin's height, and rotates the points back. Each result is
            // paired with the index of the edge or vertex it came from. bLineHorizontal skips the
            // rotation, so the line must then already be horizontal. The line's length divides the
            // cosine and sine, so it must be non-zero.
            List<KeyValuePair<Point, int>> resPairList = new List<KeyValuePair<Point, int>>();

            int length = VertexNum;
            Vector tempL = line.Vector;
            double lL = tempL.Length;
            double cosVal = tempL.X / lL;
            double sinVal = tempL.Y / lL;
            Point origin = line.Start;

            Loop loopP = this;
            if (!bLineHorizontal)
            {
                Point[] plPoints = Polyline.Points;
                List<Point> polylinePoints = new List<Point>();
                for (int i = 0; i < length; i++)
                {
                    Vector tL = plPoints[i] - origin;
                    // Rotates by minus the line's angle. For a line along (0,1), cos is 0 and sin
                    // is 1, so an offset (0,5) becomes (5,0), which lies on the horizontal through
                    // origin.
                    Vector tl = new Vector(cosVal * tL.X + sinVal * tL.Y, -sinVal * tL.X + cosVal * tL.Y);
                    polylinePoints.Add(origin + tl);
                }
                polylinePoints.Add(polylinePoints[0]);

                loopP = new Loop(new Polyline(polylinePoints.ToArray()));
            }

            Point[] lPoints = loopP.Polyline.Points;

            for (int i = 0; i < length; i++)
            {
                Point curPt = lPoints[i];
                Point prePt = lPoints[(i - 1 + length) % length];
                Point nextPt = lPoints[(i + 1) % length];

                int previousCompY = (Length.Compare(curPt.Y, origin.Y));
                int nextCompY = (Length.Compare(nextPt.Y, origin.Y));

                // previousCompY compares the current vertex, not the previous one, with the line's
                // height. An edge strictly crossing that height gives one interpolated point.
                if (previousCompY == 1 && nextCompY == -1
                    || previousCompY == -1 && nextCompY == 1)
                {
                    // 求X平行线与线段的交点  
                    Point iResult = (((line.Start.Y - curPt.Y) / (nextPt.Y - curPt.Y)) * (nextPt - curPt)) + curPt;

                    resPairList.Add(new KeyValuePair<Point, int>(iResult, i));
                }
                // A vertex at the height whose previous vertex is off it is handled here, once per
                // level stretch. Passing through and turning back both add the vertex once, unlike
                // the counting in GetContainment(Point).
                if (previousCompY == 0 && !Length.Equals(prePt.Y, origin.Y))
                {
                    if (Length.Compare(nextPt.Y, origin.Y) == 1 && Length.Compare(prePt.Y, origin.Y) == -1
                        || Length.Compare(nextPt.Y, origin.Y) == -1 && Length.Compare(prePt.Y, origin.Y) == 1)
                    {
                        resPairList.Add(new KeyValuePair<Point, int>(curPt, i));
                    }
                    else if (Length.Compare(nextPt.Y, origin.Y) == 1 && Length.Compare(prePt.Y, origin.Y) == 1 ||
                        Length.Compare(nextPt.Y, origin.Y) == -1 && Length.Compare(prePt.Y, origin.Y) == -1)
                    {
                        resPairList.Add(new KeyValuePair<Point, int>(curPt, i));
                    }
                    else if (Length.Equals(origin.Y, nextPt.Y))
                    {
                        // For a level run starting at curPt, idx walks to the first vertex off the
                        // height, bounded by maxloop. It then steps back to the run's last vertex,
                        // and both ends of the run are added.
                        int idx = (i + 2) % length;
                        int maxloop = length;
                        while (Length.Equals(lPoints[idx].Y, origin.Y) && (maxloop--) > 0)
                        {
                            idx = (idx + 1) % length;
                        }

                        resPairList.Add(new KeyValuePair<Point, int>(curPt, i));
                        idx = (idx - 1 + length) % length;
                        resPairList.Add(new KeyValuePair<Point, int>(loopP.Vertex(idx), idx));
                    }
                }
            }

            // Applies the inverse rotation, mapping each found point back into the original frame;
            // the index is kept.
            if (!bLineHorizontal)
            {
                int n = resPairList.Count;
                for (int i = 0; i < n; i++)
                {
                    Vector tL = resPairList[i].Key - origin;
                    Vector tl = new Vector(cosVal * tL.X - sinVal * tL.Y, sinVal * tL.X + cosVal * tL.Y);
                    int index = resPairList[i].Value;
                    resPairList[i] = new KeyValuePair<Point, int>(origin + tl, index);
                }
            }

            return resPairList;
        }

        /// <summary>
        /// 用该处的边界闭合轮廓截取轮廓并返回一个环的集合
        /// </summary>
        public ICollection<Polyline> ClipPolyline(Polyline inPolyline)
        {
            // Cuts inPolyline where it meets this loop and keeps pieces outside a clockwise
            // (inner) loop or inside an anticlockwise (outer) loop. A loop with turning number 0
            // returns an empty list.
            List<Polyline> resPLList = new List<Polyline>();

            if(Turning == 0)
            {
                return resPLList;
            }

            // For more than ten points, a box test settles the clear cases: the whole polyline is
            // kept or dropped without computing intersections. A box on the Boundary falls through
            // to the full cut.
            if(inPolyline.Points.Length > 10)
            {
                Containment containmentT = GetContainment(inPolyline.Box);
                if((containmentT == Containment.Outside && IsInner) || (containmentT == Containment.Inside && IsOuter))
                {
                    resPLList.Add(inPolyline);
                    return resPLList;
                }
                else if ((containmentT == Containment.Outside && IsOuter) || (containmentT == Containment.Inside && IsInner))
                {
                    return resPLList;
                }
            }

            // The input is closed temporarily so it can be wrapped in a Loop for
            // FindIntersectionsBetweenLoops. bExplicitClosed records whether the closing edge was
            // already part of the input.
            List<Point> preptList = new List<Point>(inPolyline.Points);
            bool bExplicitClosed = true;
            if (preptList[0] != preptList[preptList.Count - 1])
            {
                preptList.Add(preptList[0]);
                bExplicitClosed = false;
            }

            List<IntersectionPoint> iPts;
            FindIntersectionsBetweenLoops(new Loop(new Polyline(preptList)), 0, this, 1, out iPts, false);
            iPts.Sort(IntersectionPointComparerInLoop0.Default);

            List<Polyline> possPlList = new List<Polyline>();
            List<Point> possPtList = new List<Point>();
            possPtList.Add(preptList[0]);
            int indexP = 0;
            int ipIndex = 0;
            // Count-2 stops the walk before an added closing edge, so no piece runs along it.
            int indexLimit = bExplicitClosed ? preptList.Count - 1 : preptList.Count - 2;
            int countT = iPts.Count;
            // Walks edge by edge. While the next intersection lies on the current edge, the
            // current piece ends at that point and a new piece starts there. Otherwise indexP
            // advances, and the next vertex is added unless it repeats the last point. This
            // requires the sort to put the points in loop-0 edge order.
            while (indexP < indexLimit)
            {
                Point lastP = possPtList[possPtList.Count - 1];
                if (ipIndex < countT 
                    && iPts[ipIndex].Line0Id == indexP)
                {
                    if (lastP != (Point)iPts[ipIndex])
                    {
                        possPtList.Add((Point)iPts[ipIndex]);
                    }
                    else
                    {
                        possPtList[possPtList.Count - 1] = (Point)iPts[ipIndex];
                    }

                    if(possPtList.Count > 1)
                    {
                        possPlList.Add(new Polyline(possPtList));
                    }

                    possPtList = new List<Point>();
                    // The new piece starts with the IntersectionPoint object itself. Pieces are
                    // later classified by whether each point is an IntersectionPoint.
                    possPtList.Add(iPts[ipIndex]);
                    ++ipIndex;
                }
                else if (lastP != preptList[++indexP])
                {
                    possPtList.Add(preptList[indexP]);
                }
            }

            if (possPtList.Count > 1)
            {
                possPlList.Add(new Polyline(possPtList));
            }

            foreach (Polyline potenPl in possPlList)
            {
                // Both flags start false for this loop's own kind, so a piece is dropped unless a
                // test below keeps it; a loop that is neither inner nor outer keeps nothing. The
                // first original vertex that is Inside or Outside decides, and Boundary vertices
                // are passed over.
                bool bConverted = true;
                bool bUseInnerHatch = IsInner ? false : true;
                bool bUseOuterHatch = IsOuter ? false : true;
                foreach (Point p in potenPl.Points)
                {
                    if (!(p is IntersectionPoint))
                    {
                        bConverted = false;
                        Containment containmentT = GetContainment(p);
                        if (containmentT == Containment.Inside && IsInner)
                        {
                            bUseInnerHatch = false;
                            break;
                        }
                        else if(containmentT == Containment.Outside && IsInner)
                        {
                            bUseInnerHatch = true;
                            break;
                        }

                        if(containmentT == Containment.Inside && IsOuter)
                        {
                            bUseOuterHatch = true;
                            break;
                        }
                        else if(containmentT == Containment.Outside && IsOuter)
                        {
                            bUseOuterHatch = false;
                            break;
                        }
                    }
                }

                // A piece made only of intersection points has no original vertex to test, so the
                // midpoints of its edges are tested instead.
                if (bConverted == true)
                {
                    for (int i = 0; i < potenPl.Points.Length - 1; i++)
                    {
                        Point p = new Point((potenPl.Points[i].X + potenPl.Points[i + 1].X) / 2, (potenPl.Points[i].Y + potenPl.Points[i + 1].Y) / 2);
                        Containment containmentT = GetContainment(p);
                        if (containmentT == Containment.Outside && IsInner)
                        {
                            bUseInnerHatch = true;
                            break;
                        }
                        else if (containmentT == Containment.Inside && IsInner)
                        {
                            bUseInnerHatch = false;
                            break;
                        }
                        if (containmentT == Containment.Outside && IsOuter)
                        {
                            bUseOuterHatch = false;
                            break;
                        }
                        else if (containmentT == Containment.Inside && IsOuter)
                        {
                            bUseOuterHatch = true;
                            break;
                        }
                    }
                }

                if((bUseInnerHatch && IsInner) || (bUseOuterHatch && IsOuter))
                    resPLList.Add(potenPl);
            }

            return resPLList;
        }

        /// <summary>
        /// 得到回路的反向回路
        /// </summary>
        public Loop GetReverse()
        {
            // The reversed loop inherits the negated turning number only if it has already been
            // computed; otherwise the new loop computes its own.
            Polyline reversedP = polyline.GetReverse();

            if (turning == null || !turning.IsValueCreated)
            {
                return new Loop(reversedP);
            }

            return new Loop(reversedP, -turning.Value);
        }

        /// <summary>
        /// 该回路的轮廓弧线
        /// </summary>
        public Polyline Polyline
        {
            get
            {
                return polyline;
            }
        }

        /// <summary>
        /// 该回路的矩形包围盒子
        /// </summary>
        public Box Box
        {
            get
            {
                return polyline.Box;
            }
        }
        #endregion

        #region 封装于CAD的SC::Region

        /// <summary>
        /// Answers only for simple loops; for any other loop, the out value comes from
        /// TryGetHelper.Failed.
        /// </summary>
        public bool TryGetContainment(Point point, out Containment containment)
        {
            if (!IsSimple)
            {
                return TryGetHelper.Failed<Containment>(out containment);
            }

            if (!this.Box.Contains(point))
            {
                containment = Containment.Outside;
                return true;
            }

            containment = GetContainment(point);
            return true;
        }

        /// <summary>
        /// 主要被外部调用，判断是否此环包含另一个环
        /// </summary>
        public bool ContainsLoop(Loop other, bool bHaveIntersection = true, bool bConsiderBoundary = true)
        {
            // A loop never contains itself. A box that does not contain the other loop's box rules
            // containment out before any point tests.
            if (other == this)
            {
                return false;
            }

            if(!Box.Contains(other.Box))
            {
                return false;
            }

            return ContainsPolyline(other.Polyline, bHaveIntersection, bConsiderBoundary);
        }

        /// <summary>
        /// bHaveIntersection为真则考虑相交，否则不考虑相交；
        /// bConsiderBoundary为下情况不考虑相交时该参数才生效
        /// 1.传入的n边形除第一点和最后一点相同外，其余点序列没有任何一个点是一直在该环的边缘上
        /// </summary>
        private bool ContainsPolyline(Polyline inPolyline, bool bHaveIntersection = true, bool bConsiderBoundary = true)
        {
            // Any vertex Outside, or a non-simple loop, gives false. With bHaveIntersection false,
            // the first Inside vertex gives true. Otherwise, consecutive intersection points on
            // one input edge, or on adjacent edges with the second at an edge start, have their
            // midpoint tested, and an Outside midpoint gives false. An Inside vertex or midpoint
            // gives true; with neither, bConsiderBoundary is returned.
            if (inPolyline == polyline)
            {
                return false;
            }

            Containment con = Containment.Boundary;
            bool bsomePointsBoundary = false;
            for (int i = 0; i < inPolyline.Points.Length; i++)
            {
                if(!TryGetContainment(inPolyline.Points[i], out con))
                {
                    return false;
                }

                if (con == Containment.Outside)
                {
                    return false;
                }
                else if (con == Containment.Inside)
                {
                    if (!bHaveIntersection)
                    {
                        return true;
                    }

                    // bsomePointsBoundary is set by an Inside vertex. It makes the final result
                    // true unless a midpoint test returns false first.
                    bsomePointsBoundary = true;
                }
            }

            //计算多边形与该环的交点情况，判断是否该环包围了一个转角为0的环，只要满足有一个点不在
            int lenght = inPolyline.Points.Length;
            bool bExplicitClosed = inPolyline.Points[0] == inPolyline.Points[lenght - 1] ? true : false;
            List<Point> testList = new List<Point>(inPolyline.Points);
            if (!bExplicitClosed)
            {
                testList.Add(testList[0]);
            }

            //有时存在相交仅仅是两个端点接触，那么就要求排除该种情况
            List<IntersectionPoint> ipL;
            FindIntersectionsBetweenLoops(new Loop(new Polyline(testList)), 0, this, 1, out ipL, false);
            ipL.Sort(IntersectionPointComparerInLoop0.Default);
            bool bHasSharedPoints = false;
            int countT = ipL.Count;
            for (int i = 0; i < countT - 1; i++)
            {
                // When the input was not closed, the added closing edge has index Points.Length -
                // 1; the scan stops at points on it.
                if (!bExplicitClosed && ipL[i].Line0Id == inPolyline.Points.Length - 1)
                {
                    break;
                }

                if ((ipL[i].Line0Id == ipL[i + 1].Line0Id)
                    || (ipL[i].Line0Id + 1 == ipL[i + 1].Line0Id && Line.IsRateZero(ipL[i + 1].Rate0)))
                {
                    Point p = new Point((ipL[i].X + ipL[i + 1].X) / 2, (ipL[i].Y + ipL[i + 1].Y) / 2);
                    Containment pCon = GetContainment(p);

                    if (pCon == Containment.Outside)
                    {
                        return false;
                    }
                    else if (pCon == Containment.Inside)
                    {
                        bHasSharedPoints = true;
                    }
                }
            }

            if(bHasSharedPoints || bsomePointsBoundary)
            {
                return true;
            }

            return bConsiderBoundary;
        }

        /// <summary>
        /// J寻找某边上两个顶点处的方向为[失真原则离开不相联射线]的一个边索引；
        ///  寻找某边上两个顶点处的方向为[靠近相联射线]的一个边索引
        /// </summary>
        public int FindSpiralStartEdgeIndex(HashSet<int> excludedIndices)
        {
            // Picks the longest edge not in excludedIndices whose supporting line leaves every
            // vertex on one side or on the line. Edges are ranked by squared length, longest
            // first, with an in-place exchange sort. If no edge qualifies, 0 is returned even when
            // 0 is excluded.
            int startIdx = 0;

            KeyValuePair<int, double>[] edgeLength = new KeyValuePair<int, double>[VertexNum];
            for (int i = 0; i < edgeLength.Length; i++)
            {
                edgeLength[i] = new KeyValuePair<int, double>(i, Edge(i).Vector.SquareLength);
            }

            for (int i = 0; i < edgeLength.Length; i++)
            {
                for (int j = i; j < edgeLength.Length; j++)
                {
                    if (edgeLength[i].Value < edgeLength[j].Value)
                    {
                        KeyValuePair<int, double> temp = edgeLength[i];
                        edgeLength[i] = edgeLength[j];
                        edgeLength[j] = temp;
                    }
                }
            }

            for (int i = 0; i < edgeLength.Length; i++)
            {
                if (!excludedIndices.Contains(edgeLength[i].Key))
                {
                    double A, B, C;
                    Edge(edgeLength[i].Key).GetLineFuncParameters(out A, out B, out C);

                    // funValue0 takes the sign of the first vertex off the edge's line. The next
                    // scan rejects the edge as soon as any vertex lies strictly on the opposite
                    // side. For the square (0,0),(1,0),(1,1),(0,1), every edge qualifies.
                    double funValue0 = 0.0;
                    for (int j = 0; j < VertexNum; j++)
                    {
                        Point vertex = Vertex(j);
                        funValue0 = vertex.X * A + vertex.Y * B + C;
                        if (!Length.IsZero(funValue0))
                        {
                            break;
                        }
                    }

                    bool bNiceLine = true;
                    double funValue1 = 0.0;
                    for (int j = 0; j < VertexNum; j++)
                    {
                        Point vertex = Vertex(j);
                        funValue1 = vertex.X * A + vertex.Y * B + C;
                        if (!Length.IsZero(funValue1))
                        {
                            if ((funValue0 < 0.0 && funValue1 > 0.0) || (funValue0 > 0.0 && funValue1 < 0.0))
                            {
                                bNiceLine = false;
                                break;
                            }
                        }
                    }

                    if (bNiceLine)
                    {
                        startIdx = edgeLength[i].Key;
                        break;
                    }
                }
            }

            return startIdx;
        }

        /// <summary>
        /// A cached value is returned as is. A two-vertex loop stores a factory-less holder and
        /// returns 0, and a loop made only of spikes returns 0 without caching. Otherwise the
        /// spike-free remainder decides. With a ParentLoop, each split sub-loop adds +1 for
        /// AntiClockwise, -1 for Clockwise and 0 for Undefined, so two anticlockwise sub-loops give
        /// 2. Without one, the remainder's own direction gives +1, -1 or 0.
        /// </summary>
        private int? EvaluateTurningNumber()
        {
            int turningValue = 0;
            if (TryGetTurningNumber(out turningValue))
            {
                return turningValue;
            }

            if (VertexNum == 2)
            {
                turning = new Lazy<int?>(System.Threading.LazyThreadSafetyMode.None);
                return 0;
            }

            List<Loop> zeroTurningLoopList;
            Loop nonZeroTurningLoop;
            SelfSplitZeroTurningLoops(out zeroTurningLoopList, out nonZeroTurningLoop);

            if(nonZeroTurningLoop == null)
            {
                return 0;
            }

            if(ParentLoop != null)
            {
                // The very large distance argument is handed on to
                // IsPointArrayAbleToFormClosedPolyline, and true selects the inner-hatch filtering
                // against the remainder's ParentLoop.
                foreach (Loop lP in nonZeroTurningLoop.SelfSplitLoopIntoValidLoops(1.00000000376832E+14, true))
                {
                    turningValue += lP.GetTurningDir() == TurningDirection.AntiClockwise ? 1 : (lP.GetTurningDir() == TurningDirection.Clockwise ? -1 : 0);
                }
            }
            else
            {
                turningValue = nonZeroTurningLoop.GetTurningDir() == TurningDirection.AntiClockwise ? 1 : (nonZeroTurningLoop.GetTurningDir() == TurningDirection.Clockwise ? -1 : 0);
            }

            // The lambda captures the local sum, so later reads through TryGetTurningNumber return
            // it without recomputing.
            turning = new Lazy<int?>(() => turningValue);
            return turningValue;
        }

        /// <summary>
        /// Fails when no holder exists. Otherwise it returns the held value, or uses
        /// TryGetHelper.Failed when the holder yields null.
        /// </summary>
        public bool TryGetTurningNumber(out int turning)
        {
            if(this.turning == null)
            {
                turning = 0;
                return false;
            }

            if(this.turning.Value != null)
            {
                turning = this.turning.Value.Value;
                return true;
            }

            return TryGetHelper.Failed<int>(out turning);
        }

        /// <summary>
        /// IsOuter and IsInner both go through GetTurningDir. A loop whose direction is Undefined
        /// is neither outer nor inner.
        /// </summary>
        public bool IsOuter
        {
            get
            {
                return GetTurningDir() == TurningDirection.AntiClockwise;
            }
        }

        public bool IsInner
        {
            get
            {
                return GetTurningDir() == TurningDirection.Clockwise;
            }
        }

        /// <summary>
        /// A loop is simple when its turning number is non-zero and no self-intersection survives
        /// ChooseValidSelfIntersections. A zero-turning loop is never simple.
        /// </summary>
        public bool IsSimple
        {
            get
            {
                if (Turning == 0)
                {
                    return false;
                }

                return ChooseValidSelfIntersections().Count == 0;
            }
        }

        #endregion
    }
}
