/*
 * Abstract loft modeler whose back end supplies vertex ordering, per-section points, the closed,
 * periodic and clockit flags, and the actual lofting, while the shared code here builds extra
 * guide curves for section vertices that have no guide of their own. AddVirtualGuideCurves sorts
 * the vertices and looks for a guide at each one. For each unguided vertex it searches both ways
 * around the vertex list for the nearest guided vertex. It then copies that guide onto the vertex
 * by translating it, optionally rotating it to match vertex tangents, and fitting it between the
 * matching points of every section. A guide that misses later section points is cut into pieces,
 * each piece is fitted, and the pieces are refitted as one spline. Two equally near guides are
 * blended with MergeGuides, and every result is passed to AddExtraGuides together with its mapping
 * points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Subclasses implement the abstract members; the guide search relies on SortVertices,
    /// sectionPoints and the flags staying consistent with one another for the duration of one
    /// AddVirtualGuideCurves call.
    /// </summary>
    public abstract class LoftModeler : ILoftModeler, IInteractiveLoftModeler, IDisposable
    {
        static public bool debug = false;

        #region Abstract Methods
        // member functions which must be supplied by back-end provider
        public abstract bool GetVertexTangent(IList<IVertexGeometry> vertices, int index, out Vector tangent);
        /// <summary>
        /// The returned order defines the neighbours that FindGuide walks through, so a vertex's
        /// prev and next guides depend entirely on it.
        /// </summary>
        public abstract IList<IVertexGeometry> SortVertices();
        /// <summary>
        /// Receives one pair per new guide, holding the curve and the point it passes through in
        /// each section; AddVirtualGuideCurves ignores the returned value.
        /// </summary>
        public abstract bool AddExtraGuides(IList<Pair<ITrimmedCurve, IList<Point3D>>> extraGuides);
        /// <summary>
        /// TransformGuideToVertex reads the same index from every section's list, so the lists are
        /// expected to correspond point by point and each must be long enough for that index.
        /// </summary>
        public abstract IList<IList<Point3D>> sectionPoints { get; }
        /// <summary>
        /// When false, FindGuide stops at the ends of the vertex list instead of wrapping around.
        /// </summary>
        public abstract bool closed { get; }
        /// <summary>
        /// When true, each transferred guide is also passed through ClockIt.
        /// </summary>
        public abstract bool clockit { get; }
        /// <summary>
        /// Controls how many pieces a split guide is cut into and whether fitted splines are built
        /// as periodic.
        /// </summary>
        public abstract bool periodic { get; }
        public abstract bool normalToCenterline { get; }
        public abstract ISolidBody LoftBody(bool straight, bool periodic, List<LoftSectionLoop> sections,
                                              List<ITrimmedCurve> guides,
                                              IModelerStatus status, out string dbgMsg);

        public abstract bool AlignWires(int startIndex, int endIndex);
        public abstract bool BreakUpWires(int startIndex, int endIndex);
        public abstract bool MinimizeTwist(int startIndex, int endIndex);
        public abstract bool SetSections(IList<SectionData> finSections, IList<MappingCurve> mapping, ModelerLoftOptions options, out string message);
        public abstract bool AddMappingPoints(IList<IList<Point3D>> mapPoints);
        public abstract bool AddGuideCurves(IMultiValueDictionary<ITrimmedCurve, Point3D> xGuideCurvess);
        public abstract bool SetOptions(ModelerLoftOptions options, bool apiSet);
        public abstract bool SheetMetalBreakup();
        public abstract string ErrorMessage { get; }
        
        public abstract ISolidBody BuildLoftBody();
        public abstract ISolidBody BuildCenterLineLoftBody(ITrimmedCurve centerLine);

        public abstract IFin GetLoftWire(int sectionIndex);
        public abstract bool ReverseSense(ITopology top, out bool oldSense);
        public abstract void Dispose();
        #endregion

        #region Virtual Methods
        /// <summary>
        /// Runs its body once because iterMax is 1, and returns true whatever AddExtraGuides
        /// reports.
        /// </summary>
        public virtual bool AddVirtualGuideCurves(IMultiValueDictionary<ITrimmedCurve, Point3D> xGuideCurves)
        {
            int iterMax = 1;
            for (int iterCount = 0; iterCount < iterMax; iterCount++)
            {
                IList<IVertexGeometry> vertices = SortVertices();
                int vc = vertices.Count;
                // Extra guides are built only when sectionPoints exists and the number of guide
                // keys differs from the vertex count; with equal counts the whole search is
                // skipped.
                if (null != sectionPoints && vc != xGuideCurves.KeyCount)
                {
                    IList<Pair<ITrimmedCurve, IList<Point3D>>> extraGuides = new List<Pair<ITrimmedCurve, IList<Point3D>>>();
                    for (int ii = 0; ii < vc; ii++)
                    {
                        if (null == FindGuideForVertex(xGuideCurves, vertices[ii]))
                        {
                            int prevSteps = 0;
                            int nextSteps = 0;
                            // Each search reports the nearest guide in its direction and how many
                            // vertices it probed to reach it.
                            ITrimmedCurve prevGuide = FindGuide(xGuideCurves, vertices, ii, true, out prevSteps);
                            ITrimmedCurve nextGuide = FindGuide(xGuideCurves, vertices, ii, false, out nextSteps);

                            Pair<ITrimmedCurve, IList<Point3D>> p1 = new Pair<ITrimmedCurve, IList<Point3D>>();
                            // The previous guide wins when it is strictly nearer, when nothing
                            // lies ahead, or when both searches reached the same guide, as happens
                            // with a single guide on a closed loop; for example, prevSteps 1 and
                            // nextSteps 3 picks the previous guide.
                            if (null!=prevGuide && ((prevSteps < nextSteps) || (null==nextGuide) || (prevGuide==nextGuide)))
                            {
                                ICollection<Point3D> splits = xGuideCurves.GetValues(prevGuide);
                                p1 = TransformGuideToVertex(prevGuide, splits, vertices, ii);
                            }
                            else if (null!=nextGuide && ((prevSteps > nextSteps) || (null==prevGuide)))
                            {
                                ICollection<Point3D> splits = xGuideCurves.GetValues(nextGuide);
                                p1 = TransformGuideToVertex(nextGuide, splits, vertices, ii);
                            }
                            else if (null!=nextGuide && null!=prevGuide)
                            {
                                // When both neighbouring guides are equally near, blend them into one guide.
                                ICollection<Point3D> splits1 = xGuideCurves.GetValues(prevGuide);
                                Pair<ITrimmedCurve, IList<Point3D>> p1a = TransformGuideToVertex(prevGuide, splits1, vertices, ii);
                                if (null!=p1a.First)
                                {
                                    ICollection<Point3D> splits2 = xGuideCurves.GetValues(nextGuide);
                                    Pair<ITrimmedCurve, IList<Point3D>> p1b = TransformGuideToVertex(nextGuide, splits2, vertices, ii);
                                    if (null!=p1b.First)
                                    {
                                        // The blended curve keeps the mapping points of the
                                        // previous guide; if either transform yields no curve, p1
                                        // stays empty.
                                        p1.First = MergeGuides(p1a.First, p1b.First, p1a.Second);
                                        p1.Second = p1a.Second;
                                    }
                                }
                            }

                            // A vertex gets an extra guide only when some neighbour had a guide
                            // and the transform produced a curve, since an empty pair from
                            // TransformGuideToVertex has a null First.
                            if (null!=prevGuide || null!=nextGuide)
                            {
                                if (null!=p1.First)
                                {
                                    extraGuides.Add(p1);
                                }
                            }
                        }
                    }

                    AddExtraGuides(extraGuides);
                }
            }
            return true;
        }
        #endregion

        #region functions to find virtual track curves

        /// <summary>
        /// A guide belongs to a vertex when its first stored split point lies within the vertex's
        /// precision, floored at FitTolerance; the first matching key in enumeration order is
        /// returned, or null if none match.
        /// </summary>
        private ITrimmedCurve FindGuideForVertex(IMultiValueDictionary<ITrimmedCurve, Point3D> xGuideCurves, IVertexGeometry vertex)
        {
            ITrimmedCurve foundGuide = null;
            Point3D pt = vertex.Point;
            // The cast throws InvalidCastException if the vertex topology does not implement
            // ITopologyWithPrecision.
            double ptol = ((ITopologyWithPrecision)vertex.Vertex).ComputePrecision();
            if (ptol < Accuracy.FitTolerance)
            { ptol = Accuracy.FitTolerance; }
            foreach (ITrimmedCurve guide in xGuideCurves.Keys)
            {

                ICollection<Point3D> splits = xGuideCurves.GetValues(guide);
                double dist = Point3D.GetDistanceOfTwoPoints(splits.GetFirstMember(), pt);
                if (dist <= ptol)
                {
                    foundGuide = guide;
                    break;
                }
            }
            return foundGuide;
        }
        /// <summary>
        /// Walks away from index one vertex at a time and stops at the first vertex that has a
        /// guide. It probes at most vertices.Count positions and returns null if it finds nothing.
        /// Steps counts the probes made, including the one that found the guide, so neighbours
        /// directly beside the vertex give 1.
        /// </summary>
        private ITrimmedCurve FindGuide(IMultiValueDictionary<ITrimmedCurve, Point3D> xGuideCurves, IList<IVertexGeometry> vertices, int index, bool previous, out int steps)
        {
            ITrimmedCurve foundGuide = null;
            int count = 0;
            steps = 0;
            int indexCurr = previous ? index - 1 : index + 1;
            do
            {
                // On an open profile the walk ends as soon as it leaves the list, and the range
                // test runs before wrapping so no wrap is done.
                if (!closed && (indexCurr < 0 || indexCurr > vertices.Count - 1))
                { break; }
                // C# remainder keeps the sign, so stepping back from 0 gives -1 here, which the
                // next line maps to the last index; for example, with 5 vertices, -1 becomes 4 and
                // forward from 4 gives 5 % 5 = 0.
                indexCurr = indexCurr % vertices.Count;
                if (indexCurr == -1) { indexCurr = vertices.Count - 1; }
                foundGuide = FindGuideForVertex(xGuideCurves, vertices[indexCurr]);
                indexCurr = previous ? indexCurr - 1 : indexCurr + 1;
                count++;
                steps++;
            }
            while (foundGuide == null && count < vertices.Count);

            return foundGuide;
        }

        // Adjusts the start point and angle of the given guide so that
        // it begins at the given vertex and fits between the correct upper
        // and lower mapping points as defined.
        private Pair<ITrimmedCurve, IList<Point3D>> TransformGuideToVertex(ITrimmedCurve givenGuide,
                                                                           ICollection<Point3D> splits,
                                                                           IList<IVertexGeometry> vertices, int i)
        {
            ITrimmedCurve guide = null;
            // The first split point is treated as the guide's anchor, and translating it onto the
            // vertex carries the whole curve along with it.
            Point3D curveSplit1 = splits.GetFirstMember();
            Point3D vert = vertices[i].Point;

            // Move the start of the guide to the vertex.
            guide = MoveStartToPoint(givenGuide, curveSplit1, vert);

            // option for sheetmetal loft:  rotate guide so that the tangent lies along the vertical wire face.
            if (clockit)
            {
                guide = ClockIt(guide, curveSplit1, vertices, i);
            }

            // Scaling and rotation is incorrect when the guide should instead be
            // following either the outer or inner boundary curve.
            // The exception to this rule is when the curve is cut across multiple
            // sections, in which case the section points are subdivided for a closer fit.
            // Thus, we check to see if the given guide starts at the next immobile point,
            // which would mean that curve should instead be cut into two guides.
            bool split = false;
            // splitPoint is the vertex's position in the first section list that contains it,
            // matched by exact point equality. Every later section is then tested at that
            // position, and split becomes true as soon as the moved guide misses one of those
            // points.
            int splitPoint = -1;
            foreach (IList<Point3D> pts in this.sectionPoints)
            {
                if (-1 == splitPoint)
                {
                    // Unroll the list to match the vertex ordering.
                    for (int j = 0; j < pts.Count; j++)
                    {
                        if (vert == pts[j])
                        {
                            splitPoint = j;
                            break;
                        }
                    }
                }
                else
                {
                    Point3D pt = pts[splitPoint];
                    if (!guide.ContainsPoint(pt))
                    { split = true; break; }
                }
            }

            Pair<ITrimmedCurve, IList<Point3D>> p1 = new Pair<ITrimmedCurve, IList<Point3D>>();
            // If the vertex appears in no section, an empty pair is returned, which the caller
            // discards.
            if (splitPoint > -1)
            {
                // Collect the matching point of every section.
                IList<Point3D> mapPts = new List<Point3D>();
                foreach (IList<Point3D> pts in this.sectionPoints)
                {
                    // mapPts holds one point per section, in section order, and becomes the target
                    // chain for the transferred guide.
                    mapPts.Add(pts[splitPoint]);
                }

                // Skip the vertex when a later section point coincides with the first one.
                bool coincident = false;
                // If any later section's point lies within FitTolerance of the first, as when
                // sections shrink to a point at this vertex, no guide is produced.
                for (int p = 1; p < mapPts.Count; p++)
                {
                    if (Point3D.GetDistanceOfTwoPoints(mapPts[0], mapPts[p]) < Accuracy.FitTolerance)
                    {
                        coincident = true;
                        break;
                    }
                }

                if (!coincident)
                {
                    if (split)
                    {
                        // The number of pieces is one per gap between consecutive mapping points,
                        // plus a closing gap when periodic; with 3 sections this gives 2 pieces
                        // open and 3 periodic.
                        int comp = periodic ? mapPts.Count : mapPts.Count - 1;

                        // subdivide the guide into multiple guides in the spaces between curve splits
                        IList<ITrimmedCurve> newGuides = new List<ITrimmedCurve>();

                        Point3D guideStartPt = splits.GetFirstMember();
                        // Reversing both curves makes parameters run away from the anchor split
                        // point, so the later comparison currParam < nextPt follows the section
                        // order.
                        if (guideStartPt != givenGuide.StartPoint && guideStartPt == givenGuide.EndPoint)
                        {
                            givenGuide = TrimmedCurve.ReverseTrimmedCurve(givenGuide);
                            guide = TrimmedCurve.ReverseTrimmedCurve(guide);
                        }
                        double currParam = givenGuide.ProjectPointToCurve(guideStartPt).Param;
                        if (!givenGuide.Interval.Contains(currParam))
                        {
                            currParam = TrimmedCurve.Clamp(givenGuide, currParam);
                        }

                        IList<double> startPts = new List<double>();
                        startPts.Add(currParam);

                        for (int jj = 0; jj < comp; jj++)
                        {
                            // Each piece ends at the next split point, wrapping to the first one
                            // after the last, which closes a periodic guide.
                            int endPt = (jj + 1 < splits.Count) ? jj + 1 : 0;
                            double nextPt = givenGuide.ProjectPointToCurve(splits.GetMemberByIndex(endPt)).Param;
                            if (!givenGuide.Interval.Contains(nextPt))
                            {
                                nextPt = TrimmedCurve.Clamp(givenGuide, nextPt);
                            }

                            // If the guide is non-periodic and the intersection falls outside
                            // the guide interval, the parameter is clamped to fit within the interval.
                            // However if it comes back into the valid range it must assume the
                            // same parameter to be considered the same guide.
                            if (periodic || currParam < nextPt)
                            {
                                // Each kept piece spans from the previous end parameter to this
                                // one on the moved guide's curve. currParam advances only when a
                                // piece is kept, so startPts always holds one more entry than
                                // newGuides.
                                Interval sweep = new Interval(currParam, nextPt);
                                ITrimmedCurve newCur = TrimmedCurve.Create(guide.Curve, sweep);
                                newGuides.Add(newCur);

                                currParam = nextPt;
                                startPts.Add(currParam);
                            }
                        }

                        // Fit each piece between its pair of section points.
                        IList<ITrimmedCurve> fixedGuides = new List<ITrimmedCurve>();
                        int pi = 0;
                        foreach (ITrimmedCurve newGuide in newGuides)
                        {
                            // Each piece's start is moved onto its section's mapping point. It is
                            // then rotated and scaled about that point so that its end lands on
                            // the next mapping point, wrapping to mapping point 0 for the closing
                            // piece.
                            Point3D newGuidePt = newGuide.Evaluate(startPts[pi]).Point;
                            Point3D targPt = mapPts[pi];
                            ITrimmedCurve newGuideStart = MoveStartToPoint(newGuide, newGuidePt, targPt);

                            int currTrk = (pi + 1) < mapPts.Count ? (pi + 1) : 0;
                            ITrimmedCurve guideRotate = RotateAndScale(newGuideStart, targPt, mapPts[currTrk],
                                                                       newGuideStart.Evaluate(startPts[pi + 1]).Point);
                            fixedGuides.Add(guideRotate);

                            ++pi;
                        }

                        // A single piece is used as it stands, with no spline refit.
                        if (fixedGuides.Count == 1)
                        {
                            guide = fixedGuides[0];
                        }
                        else
                        {
                            // Sample the pieces and fit a single spline through them.
                            Vector startV = Vector.Zero;
                            Vector endV = Vector.Zero;
                            IList<Point3D> fitPts = new List<Point3D>();
                            // Each piece is sampled at proportions 0, 1/6, through 1, and every
                            // piece after the first skips proportion 0 so shared joints are not
                            // repeated; two pieces give 7 + 6 = 13 fit points.
                            int samples = 7;
                            double step = 1.0 / (samples - 1);
                            double param;
                            foreach (ITrimmedCurve fixedGuide in fixedGuides)
                            {
                                double proportion = 0.0;
                                for (int k = fixedGuide == fixedGuides[0] ? 0 : 1; k < samples; k++)
                                {
                                    proportion = k == samples - 1 ? 1.0 : k * step;
                                    Point3D pt = fixedGuide.EvalProportion(proportion).Point;
                                    fitPts.Add(pt);
                                }
                            }

                            guide = ((ISketchModeler)DefaultModeler.Modeler).CreateSplineByFittingPts(fitPts, startV, endV,
                                                                                                        Accuracy.LengthAccuracy, periodic, out param);
                        }
                    }

                    // The mapping points travel with the guide so that AddExtraGuides and
                    // MergeGuides know which section point it passes through.
                    p1 = new Pair<ITrimmedCurve, IList<Point3D>>(guide, mapPts);
                }
            }

            return p1;
        }


        /// <summary>
        /// Pure translation by newPt minus oldPt; oldPt need not lie on the curve, and only the
        /// offset between the points matters.
        /// </summary>
        private ITrimmedCurve MoveStartToPoint(ITrimmedCurve cur, Point3D oldPt, Point3D newPt)
        {
            // Create Matrix out of difference and apply to the curve
            Matrix mToPos = Matrix.CreateTranslation(newPt - oldPt);
            return TrimmedCurve.Create(cur, mToPos);
        }

        /// <summary>
        /// Finds the vertex where the guide originally started, the first whose point lies within
        /// its own precision (floored at FitTolerance) of guidePt. It then rotates the moved guide
        /// about the target vertex by the angle between the back-end tangents at those two
        /// vertices. The guide comes back unchanged if no vertex matches, a tangent is unavailable,
        /// or the tangents are already parallel within AngleAccuracy.
        /// </summary>
        private ITrimmedCurve ClockIt
                             (ITrimmedCurve adjustedGuide, Point3D guidePt,
                              IList<IVertexGeometry> vertices, int index)
        {
            ITrimmedCurve resultGuide = adjustedGuide;
            int gtrk = -1;
            for (int i = 0; i < vertices.Count; i++)
            {
                // allow guides to snap to vertices
                double ptol = ((ITopologyWithPrecision)vertices[i].Vertex).ComputePrecision();
                if (ptol < Accuracy.FitTolerance)
                { ptol = Accuracy.FitTolerance; }
                Point3D pt = vertices[i].Point;

                if (Point3D.GetDistanceOfTwoPoints(guidePt, pt) < ptol)
                {
                    gtrk = i;
                    break;
                }
            }

            if (-1 != gtrk)
            {
                Vector tang;
                Vector tang2;
                if (GetVertexTangent(vertices, gtrk, out tang) && GetVertexTangent(vertices, index, out tang2))
                {
                    Direction dir = tang.Direction;
                    Direction dir2 = tang2.Direction;
                    double dot = Vector.Dot(dir, dir2);
                    bool opposite = false;
                    // For nearly opposite tangents the cross product is ill-defined, so the chord
                    // from the target vertex to guidePt replaces the first direction. dot is not
                    // recomputed, so the rotation angle stays near π.
                    if (dot < -1.0 + Accuracy.AngleAccuracy)
                    {
                        dir = (guidePt - vertices[index].Point).Direction;
                        opposite = true;
                    }

                    if (opposite || Math.Abs(dot) < 1.0 - Accuracy.AngleAccuracy)
                    {
                        Direction crossDir = Direction.Cross(dir, dir2);
                        Matrix mRotate90 = Matrix.CreateRotationAboutAxis(new Line(vertices[index].Point, crossDir), Math.Acos(dot));
                        resultGuide = TrimmedCurve.Create(adjustedGuide, mRotate90);
                    }
                }
            }

            return resultGuide;
        }

        /// <summary>
        /// First fits a track spline through the mapping points and turns each guide so that it
        /// starts at the track's start. Each span between consecutive mapping points is then filled
        /// with blended samples, and a final spline is fitted through all the points. It returns
        /// null if the track fit fails.
        /// </summary>
        private ITrimmedCurve MergeGuides(ITrimmedCurve guide1, ITrimmedCurve guide2, IList<Point3D> mappingPts)
        {
            Vector startV = Vector.Zero;
            Vector endV = Vector.Zero;

            double param;

            ITrimmedCurve track = ((ISketchModeler)DefaultModeler.Modeler).CreateSplineByFittingPts(mappingPts, startV, endV,
                                                                                        Accuracy.LengthAccuracy, periodic, out param);
            if (track == null)
            {
                return null;
            }

            Point3D t1 = guide1.EvalProportion(0.0).Point;
            Point3D t2 = guide2.EvalProportion(0.0).Point;
            Point3D trackPt1 = track.EvalProportion(0.0).Point;
            // A guide whose start is further than FitTolerance from the track start is reversed,
            // on the expectation that its end lies there instead.
            if (Point3D.GetDistanceOfTwoPoints(trackPt1, t1) > Accuracy.FitTolerance)
            {
                guide1 = TrimmedCurve.ReverseTrimmedCurve(guide1);
            }
            if (Point3D.GetDistanceOfTwoPoints(trackPt1, t2) > Accuracy.FitTolerance)
            {
                guide2 = TrimmedCurve.ReverseTrimmedCurve(guide2);
            }
            double[] tParam = new double[mappingPts.Count];
            double[] param1 = new double[mappingPts.Count];
            double[] param2 = new double[mappingPts.Count];
            int ip = 0;
            foreach (Point3D pt in mappingPts)
            {
                // Projecting each mapping point gives the matching parameter on the track and on
                // both guides, so each span can be sampled over the same stretch of all three
                // curves.
                tParam[ip] = track.ProjectPointToCurve(pt).Param;
                param1[ip] = guide1.ProjectPointToCurve(pt).Param;
                param2[ip] = guide2.ProjectPointToCurve(pt).Param;
                ip++;
            }

            IList<Point3D> extra = new List<Point3D>();
            for (int i = 0; i < mappingPts.Count - 1; i++)
            {
                extra.Add(mappingPts[i]);
                // Eleven divisions per span give fractions 0.1 through 0.9 as interior points,
                // because the loop stops before 10; with n mapping points the fit uses (n - 1) *
                // 10 + 1 points, for example 21 for n = 3.
                int newPts = 11;
                double dist = 1.0 / (newPts - 1);
                double between = dist;
                ip = 1;
                for (; ip < newPts - 1; ip++)
                {
                    trackPt1 = guide1.Evaluate(ArclengthParam(guide1, param1[i], param1[i + 1], between)).Point;
                    t1 = guide2.Evaluate(ArclengthParam(guide2, param2[i], param2[i + 1], between)).Point;
                    Point3D midArcPt = Point3D.GetMidPoint(trackPt1, t1);
                    Point3D pt = new Point3D();
                    if (mappingPts.Count > 2)
                    {
                        // this interpolated point function gets a point along the lifting up or down direction of the
                        // track curve, according to the scale factor between 0 and 1
                        // Ex. scale = 0.0 == the top limit, 1.0 = bottom limit, 0.5 = mid point or middle deflection
                        Point3D mid = track.Evaluate(ArclengthParam(track, tParam[i], tParam[i + 1], between)).Point;
                        // The sine weight is 0 at span ends and 1 mid-span, so samples follow the
                        // track near mapping points and the guides' average in the middle; at 0.1
                        // the weight is about 0.309, and at 0.5 the point is the pure midpoint.
                        double scale = Math.Sin(between * Math.PI);
                        pt.X = scale * midArcPt.X + (1 - scale) * mid.X;
                        pt.Y = scale * midArcPt.Y + (1 - scale) * mid.Y;
                        pt.Z = scale * midArcPt.Z + (1 - scale) * mid.Z;
                    }
                    else
                    {
                        // With only two mapping points no track blending is done, and the midpoint
                        // of the two guides is used.
                        pt = midArcPt;
                    }

                    extra.Add(pt);

                    between += dist;
                }
            }

            extra.Add(mappingPts[mappingPts.Count - 1]);

            ITrimmedCurve newCur =
                ((ISketchModeler)DefaultModeler.Modeler).CreateSplineByFittingPts(extra, startV, endV,
                                                                                        Accuracy.LengthAccuracy, periodic, out param);

            return newCur;
        }
        /// <summary>
        /// Returns the parameter lying the given fraction of arc length from start towards end. It
        /// starts from linear interpolation of the parameters and replaces that with the
        /// length-based parameter when TryGetLengthParam succeeds; for a span 8 long, a portion of
        /// 0.5 asks for the parameter 4 along from start.
        /// </summary>
        private double ArclengthParam(ITrimmedCurve cur, double start, double end, double portion)
        {
            Interval guideInterval = new Interval(start, end);
            double length = cur.Curve.GetLength(guideInterval);
            double result = start + (end - start) * portion;
            double lenParam;
            if (cur.Curve.TryGetLengthParam(start, length * portion, out lenParam))
            { result = lenParam; }
            return result;
        }

        /// <summary>
        /// Rotates the piece about an axis through newStart, perpendicular to both chords, so that
        /// the chord towards oldEnd turns onto the chord towards newEnd. The piece is then scaled
        /// uniformly by the ratio of chord lengths, so an old chord of 4 and a new one of 6 give a
        /// factor of 1.5.
        /// </summary>
        private ITrimmedCurve RotateAndScale(ITrimmedCurve newGuide, Point3D newStart, Point3D newEnd, Point3D oldEnd)
        {
            ITrimmedCurve fixedGuide = null;
            Vector oldDiff = oldEnd - newStart;
            Vector newDiff = newEnd - newStart;
            Direction oldDir = oldDiff.Direction; Direction newDir = newDiff.Direction;
            double transformDist = Vector.Dot(oldDir, newDir);
            // Chords that are parallel or opposite within AngleAccuracy get no rotation, because
            // the absolute value of the dot product is tested.
            if (Math.Abs(transformDist) < 1.0 - Accuracy.AngleAccuracy)
            {
                Direction crossDir = Direction.Cross(oldDir, newDir);
                Matrix mRotate = Matrix.CreateRotationAboutAxis(new Line(newStart, crossDir), Math.Acos(transformDist));
                fixedGuide = TrimmedCurve.Create(newGuide, mRotate);
            }
            else
            {
                fixedGuide = newGuide;
            }

            double oldDist = oldDiff.Magnitude;
            double factor = newDiff.Magnitude / oldDist;
            // Scaling is skipped when the length ratio is within LengthAccuracy of 1.
            if (Math.Abs(factor - 1.0) > Accuracy.LengthAccuracy)
            {
                // Scale uniformly about the new start point.
                Matrix mScale = Matrix.CreateScaleAboutPoint(factor, newStart);
                fixedGuide = TrimmedCurve.Create(fixedGuide, mScale);
            }
            return fixedGuide;
        }
        #endregion
    }
}
