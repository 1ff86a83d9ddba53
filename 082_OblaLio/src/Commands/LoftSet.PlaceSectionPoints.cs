/*
 * Distributes blend points along the edges of each loft section's face so that sections can be
 * matched point to point. PlaceSectionPoints walks the sections. A face with one edge gets
 * pointsCount evenly spaced soft points, starting near a neighbouring section's point found by
 * GetPointToBeginOnSingleEdge. Other faces get soft points from addSoftPointsLogical, or from the
 * length-based addSoftPoints when that returns false, then hard vertex points from addHardPoints.
 * A face may be a TransformedFace, so geometry is queried on the master in its own coordinates and
 * stored points are mapped back through the transform. MarshalSectionPointsOnStandaloneCurves
 * separately reorders a section's existing points along its standalone curves and hands the result
 * to ShiftPoints.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    public partial class LoftSet : ILoftSet
    {
        /// <summary>
        /// Rebuilds section.Points in the order its points occur along section.StandaloneCurves,
        /// then passes the index of the old first point to ShiftPoints. Endpoint equality is
        /// checked in model coordinates, while membership on a curve is tested in the curve's own
        /// coordinates via invTransform. Points that lie on no curve stay in the working set and
        /// are not carried into the new list. Returns false when the section had no points or
        /// ShiftPoints fails.
        /// </summary>
        private bool MarshalSectionPointsOnStandaloneCurves(IUILoftSection section)
        {
            int sectionPointsCount = section.PointsCount;

            // The set is the pool of points not yet placed; a point is removed through the
            // modifier once it is put into sPoints or sPointsForCurve.
            var points = new Set<BlendPoint>(section.Points);
            var sPoints = new List<BlendPoint>();

            var curvesCount = section.StandaloneCurves.Count;
            // first is true while the current curve's interior points are spliced relative to
            // points already placed. It is reset to false after each curve and set again below
            // once a later curve's first interior point has a position.
            var first = true;

            var transform = Matrix.Identity;
            var invTransform = Matrix.Identity;

            // transform maps the face's local coordinates to model coordinates; it stays identity
            // when there is no nominal face or it is not a TransformedFace.
            var f = section.NominalFace != null ? ((IDesignFace)section.NominalFace).ModelerFace : null;
            if (f is TransformedFace tf)
            {
                transform = tf.Transform;
                invTransform = transform.Inverse;
            }

            for (int i = 0; i < curvesCount; i++)
            {
                var curve = section.StandaloneCurves[i];

                // Only the first trimmed curve of each standalone curve is used, and its ends are
                // moved into model coordinates to compare with the stored points.
                var sc = curve.First;
                var start = transform * sc.StartPoint;
                var end = transform * sc.EndPoint;

                // Looking for the start and end cycle points to adapt it to our curve.
                var foundAtBegin = i > 0;
                var foundAtEnd = false;
                // Because foundAtBegin starts as i > 0, only curve 0 looks up its start and end
                // points here; later curves only collect interior points in the next pass.
                using (CollectionModifier<BlendPoint> modifier = points.GetModifier())
                {
                    foreach (var pt in points)
                    {
                        var spt = pt.Point;
                        // With a single curve, a point equal to the start both opens and closes
                        // the cycle, so one match ends the search. Exact equality is used here,
                        // unlike the precision-based vicinity test below.
                        if (curvesCount == 1
                            && spt == start)
                        {
                            sPoints.Add(pt);
                            modifier.Remove(pt);
                            foundAtBegin = foundAtEnd = true;
                        }
                        else if (!foundAtBegin
                                 && start == spt)
                        {
                            if (foundAtEnd)
                            {
                                // Add the point to the prelast position
                                // because we must save the main point as last.
                                sPoints.Insert(sPoints.Count - 1, pt);
                            }
                            else
                            {
                                sPoints.Add(pt);
                            }

                            modifier.Remove(pt);
                            foundAtBegin = true;
                        }
                        else if (!foundAtEnd
                                 && end == spt
                                 && i == 0)
                        {
                            // The end point is only taken on the first curve. If it is found
                            // before the start, it is appended, and a start found afterwards is
                            // inserted in front of it.
                            sPoints.Add(pt);
                            modifier.Remove(pt);
                            foundAtEnd = true;
                        }

                        if (foundAtBegin && foundAtEnd)
                        {
                            break;
                        }
                    }
                }

                var sPointsForCurve = new List<BlendPoint>();

                // Adding other points to the array to further correct their position.
                using (CollectionModifier<BlendPoint> modifier = points.GetModifier())
                {
                    foreach (var pt in points)
                    {
                        var pt3d = pt.Point;

                        // A point belongs to this curve if it lies on it or within
                        // SectionPrecision of either end, tested in the curve's local coordinates.
                        if (!(sc.ContainsPoint(invTransform * pt3d)
                              || sc.StartPoint.IsInVicinity(invTransform * pt3d, section.SectionPrecision)
                              || sc.EndPoint.IsInVicinity(invTransform * pt3d, section.SectionPrecision)))
                            continue;

                        var c = sc.Curve;
                        // An existing Param is kept; only points without one are projected onto
                        // the underlying untrimmed curve c.
                        if (pt.Param == null)
                        {
                            pt.Param = c.ProjectPoint(invTransform * pt3d).Param;
                        }

                        // Clamping keeps the parameter inside sc's trimmed range, so a point just
                        // past an end sorts at that end.
                        var paramOnClampedSc = TrimmedCurve.Clamp(sc, (double)pt.Param);
                        pt.Param = paramOnClampedSc;

                        // Insertion sort by Param: the point goes before the first entry with a
                        // larger parameter, so equal parameters keep arrival order. E.g. params
                        // 0.2 and 0.8, then 0.5, give the order 0.2, 0.5, 0.8.
                        var insertIndex = sPointsForCurve.Count;
                        for (int j = 0; j < sPointsForCurve.Count; j++)
                        {
                            if (sPointsForCurve[j].Param > paramOnClampedSc)
                            {
                                insertIndex = j;
                                break;
                            }
                        }

                        sPointsForCurve.Insert(insertIndex, pt);
                        modifier.Remove(pt);
                    }
                }

                // Remove param as unnecessary.
                foreach (var pForC in sPointsForCurve)
                {
                    pForC.Param = null;

                    // With one curve the start point is already in sPoints and the sorted interior
                    // points follow it.
                    if (curvesCount == 1)
                    {
                        sPoints.Add(pForC);
                    }
                    else if (first)
                    {
                        // On curve 0 each interior point goes just before the last entry, the
                        // saved end point. E.g. [start, end] becomes [start, p1, end] and then
                        // [start, p1, p2, end]. On later curves this branch is reached only after
                        // a branch below has placed the curve's first point, and each next point
                        // goes right after the previous point of the same curve.
                        int insertToLocation = sPoints.Count - 1;
                        if (i > 0)
                        {
                            var index = sPointsForCurve.IndexOf(pForC);
                            if (index > 0)
                            {
                                insertToLocation = sPoints.IndexOf(sPointsForCurve[index - 1]) + 1;
                            }
                        }

                        sPoints.Insert(insertToLocation, pForC);
                    }
                    else if (sPoints.Count > 0 &&
                             (sc.ContainsPoint(invTransform * sPoints[0].Point)
                              || sc.StartPoint.IsInVicinity(invTransform * sPoints[0].Point, section.SectionPrecision)
                              || sc.EndPoint.IsInVicinity(invTransform * sPoints[0].Point, section.SectionPrecision)))
                    {
                        // If the list currently begins with a point on this curve, the curve's
                        // first interior point is put at the front; setting first makes the rest
                        // of this curve's points follow it.
                        sPoints.Insert(0, pForC);
                        first = true;
                    }
                    else
                    {
                        // Otherwise the curve's points are taken to continue from the end of the
                        // list.
                        sPoints.Add(pForC);
                        first = true;
                    }
                }

                // Reset so the next curve decides afresh where its points are spliced.
                first = false;
            }

            // section.Points still holds the original list here; an empty section has nothing to
            // shift.
            if (section.Points.Count == 0)
            {
                return false;
            }

            // IndexOf gives -1 if the original first point was not carried over, and that value is
            // passed to ShiftPoints as is.
            var firstInserted = sPoints.IndexOf(section.Points[0]);
            section.Points = sPoints;
            if (!ShiftPoints(section, firstInserted))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Allocates cross-sec points among face edges.
        /// </summary>
        /// <param name="isSecondWalk">Was the PlaceSectionPoints() run before or not.</param>
        /// <returns>Success or not.</returns>
        private bool PlaceSectionPoints(bool isSecondWalk)
        {
            // Set when any processed section has a single-edge face; it triggers the second pass
            // below.
            var wasSingleEdgeMet = false;

            for (int k = 0; k < loftSections.Count; k++)
            {
                var section = loftSections[k];

                var sectionPointsCount = section.PointsCount;

                // Sections that already hold more points than pointsCount are left unchanged.
                if (pointsCount < sectionPointsCount)
                {
                    continue;
                }

                // Edges and parameters come from the master face, and transform maps results back
                // into model coordinates.
                var nominalFace = ((IDesignFace)section.NominalFace).ModelerFace;
                var transform = Matrix.Identity;
                if (nominalFace is TransformedFace tF)
                {
                    transform = tF.Transform;
                    nominalFace = tF.Master;
                }

                if (nominalFace.Edges.Count == 1)
                {
                    wasSingleEdgeMet = true;
                    // On the second walk the points and fins from the first walk are dropped, so
                    // the edge is filled afresh.
                    if (isSecondWalk)
                    {
                        section.Points.Clear();
                        section.Fins.Clear();
                    }

                    // The single edge is reached through the first fin of the first loop, and that
                    // fin is recorded for the section.
                    IFin fin = nominalFace.Loops.GetFirstMember().Fins.GetFirstMember();
                    IEdge edge = fin.Edge;

                    section.Fins.Add(fin);
                    var startPoint = GetPointToBeginOnSingleEdge(transform, edge, k);
                    // The start point is mapped back into master coordinates, and its curve
                    // parameter is rescaled to a 0..1 proportion of the edge interval.
                    var startParam = (edge.ProjectPointToCurve(transform.Inverse * startPoint).Param - edge.Interval.Start) /
                                     edge.Interval.Span;
                    // Points are spaced 1/pointsCount apart in proportion from startParam and
                    // wrapped once past 1. E.g. startParam 0.75 with 4 points gives 0.75, 1.0,
                    // 0.25, 0.5; the value 1.0 itself is not wrapped.
                    for (int i = 0; i < pointsCount; i++)
                    {
                        var param = startParam + (double)i / this.pointsCount;
                        if (param > 1)
                        {
                            param -= 1;
                        }

                        var pt = edge.EvalProportion(param).Point;

                        var blendPoint = new BlendPoint(transform * pt, BlendPointType.Soft);
                        // Param is the curve parameter at the untransformed point, while the
                        // stored position is transformed.
                        blendPoint.Param = edge.ProjectPointToCurve(pt).Param;

                        section.Points.Add(blendPoint);
                    }
                }
                else if (!isSecondWalk)
                {
                    // The logical placement is tried first. When it returns false (more edges than
                    // pointsCount, or no neighbour-edge mapping produced points), the length-based
                    // split is used instead. Hard vertex points are added in both cases.
                    if (!addSoftPointsLogical(transform, k, nominalFace))
                    {
                        addSoftPoints(transform, section, nominalFace);
                    }

                    addHardPoints(transform, section, nominalFace);
                }
            }

            // The recursive call only runs the single-edge branch, because the other branch
            // requires isSecondWalk to be false, and it does not recurse again.
            if (wasSingleEdgeMet && !isSecondWalk)
            {
                // First we wait till base surfaces pick points from their own shapes next we
                // should repair arrays on single edges to prevent snapping at very first iterations.
                PlaceSectionPoints(true);
            }

            return true;
        }

        /// <summary>
        /// Chooses, in model coordinates, where the evenly spaced points on a single-edge face
        /// begin. It looks for a nearby section whose face has more than one edge and starts from
        /// the projection of that section's Point onto the edge. In one closed-curve case it may
        /// instead pick an intersection of the edge with a plane through that section. A NaN
        /// coordinate in the chosen section's Point makes it start at proportion 0 of the edge.
        /// </summary>
        private Point3D GetPointToBeginOnSingleEdge(Matrix transform, IEdge edge, int secNum)
        {
            var curSection = loftSections[secNum];

            // Preparing another nearby section from which is the closest point on edge will be got.
            var nextSecNum = secNum + 1 < SectionsCount ? secNum + 1 : 0;
            var nextSection = loftSections[nextSecNum];
            var i = 0;

            // Offsets from secNum are tried in the order +1, −1, −2, +3, −3, −4, and so on,
            // because in C# -1 % 2 is -1, which sends a negative odd i back to the else branch.
            // Positive offsets wrap by subtracting SectionsCount once. Negative ones are
            // reflected, so secNum 0 with offset −1 gives section 1. If no candidate qualifies,
            // nextSection keeps the last section it was set to.
            for (var n = 0; n < SectionsCount; n++)
            {
                if (i % 2 == 0)
                {
                    i = Math.Abs(i) + 1;
                    nextSecNum = secNum + i < SectionsCount ? secNum + i : secNum + i - SectionsCount;
                }
                else
                {
                    i = i > 0 ? -i : -Math.Abs(i) - 1;
                    nextSecNum = secNum + i >= 0 ? secNum + i : -(secNum + i);
                }

                if (nextSecNum == secNum)
                {
                    continue;
                }

                nextSection = loftSections[nextSecNum];
                var edgesCount = nextSection.NominalFace.Edges.Count;
                if (edgesCount <= 1)
                {
                    continue;
                }

                break;
            }

            Point3D startPoint;
            if (!double.IsNaN(nextSection.Point.X) && !double.IsNaN(nextSection.Point.Y) &&
                !double.IsNaN(nextSection.Point.Z))
            {
                // The neighbour's Point is projected onto the edge in master coordinates and the
                // result is mapped back.
                startPoint = transform * edge.ProjectPoint(transform.Inverse * nextSection.Point).Point;

                Direction baseBaseDir = Direction.Zero;
                ICollection<ISurfaceCurveIntPoint> intPoints = EmptyCollection<ISurfaceCurveIntPoint>.Default;
                IEdge associatedLineEdge = null;
                // The plane search applies only when the edge is a closed, non-spline,
                // non-degenerate curve and the neighbour has exactly one closed, non-degenerate
                // edge in EdgesAndCoedges. Otherwise intPoints stays empty and the projection is
                // returned.
                if (!edge.IsGeometry<ISpline>() && !edge.IsDegenerate)
                {
                    if (edge.StartVertexPoint.Equals(edge.EndVertexPoint) &&
                        nextSection.EdgesAndCoedges.Keys.TryGetSingleMember(out associatedLineEdge) &&
                        !associatedLineEdge.IsDegenerate)
                    {
                        if (associatedLineEdge.StartVertexPoint.Equals(associatedLineEdge.EndVertexPoint))
                        {
                            var midPoint = nextSection.CenterOfMass;
                            // baseBaseDir points from the neighbour's centre of mass towards this
                            // section's. The plane passes through the neighbour's centre and
                            // contains both this direction and the direction to the neighbour's
                            // Point. Parallel directions give a zero normal and no intersections.
                            baseBaseDir = new Direction(midPoint, curSection.CenterOfMass);
                            var baseDir =
                                Direction.Cross(new Direction(midPoint, nextSection.Point),
                                    baseBaseDir);

                            if (!baseDir.IsZero)
                            {
                                var plane = new Plane(nextSection.CenterOfMass, baseDir);
                                intPoints = DefaultModeler.Modeler.Intersect(plane, edge);
                            }
                        }
                    }
                }

                // Among the intersections, the one whose direction from the neighbour's Point
                // makes the smallest absolute angle with baseBaseDir replaces the projection. Once
                // a candidate has been taken, intersections within SectionPrecision of the current
                // startPoint are skipped, and any intersection whose angle cannot be computed is
                // ignored.
                var minAngle = double.PositiveInfinity;

                foreach (var intPoint in intPoints)
                {
                    if (!double.IsInfinity(minAngle) &&
                        intPoint.Point.IsInVicinity(startPoint, curSection.SectionPrecision))
                    {
                        continue;
                    }

                    var currInterPointDir = new Direction(nextSection.Point, intPoint.Point);
                    if (!Vector.TryGetAngleBetween(baseBaseDir, currInterPointDir, out var currAngle))
                    {
                        continue;
                    }

                    currAngle = Math.Abs(currAngle);
                    if (currAngle < minAngle)
                    {
                        minAngle = currAngle;
                        startPoint = intPoint.Point;
                    }
                }

                return startPoint;
            }
            else
            {
                startPoint = edge.EvalProportion(0).Point;
            }

            return startPoint;
        }

        /// <summary>
        /// Adds some points to the section as hard as it could be.
        /// </summary>
        /// <returns>Is there a necessity to pick some points into the array or not.</returns>
        private bool addHardPoints(Matrix transform, IUILoftSection section, IFace face)
        {
            // The walk starts at the edge containing the most section points. With no matches, or
            // a tie, the earlier edge (initially the first) is kept.
            var firstEdge = face.Edges.GetFirstMember();
            int maxEdgesMatch = 0;

            var invTransform = transform.Inverse;
            foreach (var edge in face.Edges)
            {
                var edgeMatch = 0;
                for (int j = 0; j < section.Points.Count; j++)
                {
                    if (edge.ContainsPoint(invTransform * section.Points[j].Point))
                    {
                        edgeMatch++;
                    }
                }

                if (edgeMatch > maxEdgesMatch)
                {
                    maxEdgesMatch = edgeMatch;
                    firstEdge = edge;
                }
            }

            // Starting from that edge's start vertex, the face's edges are followed one after
            // another via ConnectivityHelper.GetNextEdge, and each vertex reached becomes a Hard
            // point.
            var point = firstEdge.StartVertexPoint;
            var passedEdges = new Set<IEdge>();

            var hasNext = ConnectivityHelper.GetNextEdge(firstEdge, face, point, out var nextEdge, out var nextPoint);
            while (true)
            {
                passedEdges.Add(firstEdge);

                var pos = 0;
                if (hasNext)
                {
                    // The cast requires section to be a LoftSection, otherwise it throws
                    // InvalidCastException. Without a next edge the point goes to index 0.
                    pos = ((LoftSection)section).ChooseIndexToInsert(point, firstEdge, nextEdge);
                }

                var blendPoint = new BlendPoint(transform * point, BlendPointType.Hard);
                // Param is measured on the edge that starts at this vertex.
                blendPoint.Param = firstEdge.ProjectPointToCurve(point).Param;

                section.Points.Insert(pos,
                    blendPoint);

                // Looking for fin for current edge.
                foreach (IFin fin in firstEdge.Fins)
                {
                    if (fin.Face == face)
                    {
                        // A null Fins list is created on demand, and only the first fin of the
                        // edge that lies on this face is added.
                        if (section.Fins == null)
                        {
                            section.Fins = new List<IFin>();
                        }

                        section.Fins.Add(fin);
                        break;
                    }
                }

                firstEdge = nextEdge;
                point = nextPoint;
                // The walk ends when there is no next edge or the next edge has already been
                // visited, which closes a loop after one pass. So at most one Hard point is added
                // per edge of the face.
                if (!hasNext || passedEdges.Contains(nextEdge))
                {
                    break;
                }

                hasNext = ConnectivityHelper.GetNextEdge(firstEdge, face, point, out nextEdge,
                    out nextPoint);
            }


            return true;
        }

        /// <summary>
        /// Adds some points to the section as compared to it a base one.
        /// </summary>
        /// <returns>Is there a necessity to pick some points into the array or not.</returns>
        private bool addSoftPoints(Matrix transform, IUILoftSection section, IFace face)
        {
            var wasAdded = false;
            // Subtracting the edge count from pointsCount leaves room for the Hard points that
            // addHardPoints adds afterwards, one per edge it walks.
            var remainingPtCount = pointsCount - face.Edges.Count;
            IDictionary<IEdge, double> edgeLengths = new Dictionary<IEdge, double>();

            double sumLengths = 0;
            foreach (var edge in face.Edges)
            {
                var length = edge.Length;
                edgeLengths[edge] = length;
                sumLengths += length;
            }

            // Each edge gets floor(length / lenghtPerPoint) points, capped by the remaining
            // budget, placed inside the edge at proportions (j+1)/(n+1). E.g. pointsCount 8 with
            // edges of lengths 4, 2, 1, 1 gives lenghtPerPoint 1 and a budget of 4. If the
            // length-4 edge comes first, it takes all 4 points at 0.2, 0.4, 0.6 and 0.8, leaving
            // none for the others.
            var lenghtPerPoint = sumLengths / pointsCount;

            foreach (var edgeLength in edgeLengths)
            {
                var newPowerOnEdge = Math.Min((int)(edgeLength.Value / lenghtPerPoint), remainingPtCount);

                for (int j = 0; j < newPowerOnEdge; j++)
                {
                    var edge = edgeLength.Key;
                    var newPointPar = (j + 1.0) / (newPowerOnEdge + 1.0);
                    var newPointLoc = transform * edge.EvalProportion(newPointPar).Point;

                    var blendPoint = new BlendPoint(newPointLoc, BlendPointType.Soft);
                    // Param is projected from the point mapped back into master coordinates.
                    blendPoint.Param = edge.ProjectPointToCurve(transform.Inverse * newPointLoc).Param;

                    section.Points.Add(blendPoint);

                    if (!wasAdded)
                    {
                        wasAdded = true;
                    }
                }

                remainingPtCount -= newPowerOnEdge;

                if (remainingPtCount == 0)
                {
                    break;
                }
            }

            return wasAdded;
        }

        /// <summary>
        /// Adds some points to the section as compared to it a base one.
        /// </summary>
        /// <returns>Is there a necessity to pick some points into the array or not.</returns>
        private bool addSoftPointsLogical(Matrix transform, int secNum, IFace face)
        {
            // Adds soft points to section secNum by matching its edges against a neighbouring
            // section's face. A current edge that is nearest to several neighbour edges gets one
            // soft point per extra neighbour edge, spaced evenly along it. At most pointsCount
            // minus this face's edge count points are added.
            var wasAdded = false;
            var remainingPtCount = pointsCount - face.Edges.Count;
            // Returns true without adding points when the budget is exactly zero. It returns false
            // when the face has more edges than pointsCount, which sends the caller to
            // addSoftPoints.
            if (remainingPtCount <= 0)
            {
                if (remainingPtCount == 0)
                {
                    return true;
                }

                return false;
            }

            // Looking for another nearby section suitable for loft.
            var currentSection = loftSections[secNum];
            var nextSecNum = secNum + 1 < SectionsCount ? secNum + 1 : 0;
            var nextSection = loftSections[nextSecNum];
            var i = 0;
            var count = -1;
            // The search is capped at 10 * (PointsCount * PointsCount + 2) steps and stops at the
            // first section whose face has at least PointsCount edges; a null face counts as zero
            // edges. Offsets run +1 (the initial pick, tested twice), −1, +2, −2, and so on, with
            // indices wrapped modulo SectionsCount. If none qualifies, the last section examined
            // is used.
            while ((count = count + 1) < 10 * (PointsCount * PointsCount + 2)) //+2 since Points could be 0
            {
                // We'll search the closest edge contained to the face.
                var edgesCount = 0;
                if (nextSection.NominalFace != null)
                {
                    edgesCount = nextSection.NominalFace.Edges.Count;
                }

                if (edgesCount >= PointsCount)
                {
                    break;
                }

                if (i <= 0)
                {
                    i = Math.Abs(i) + 1;
                    nextSecNum = (secNum + i) % SectionsCount;
                }
                else
                {
                    i = -Math.Abs(i);
                    var tmp = (secNum + i) % SectionsCount;
                    if (tmp >= 0)
                    {
                        nextSecNum = tmp;
                    }
                    else
                    {
                        nextSecNum = SectionsCount + tmp;
                    }
                }

                nextSection = loftSections[nextSecNum];
            }

            var minEdgeLength = double.MaxValue;
            var maxEdgeLength = double.MinValue;

            // The neighbour's edges are read from its master face, so both faces are compared in
            // their master coordinates.
            var nextFace = ((IDesignFace)nextSection.NominalFace).ModelerFace;
            if (nextFace is TransformedFace tf)
            {
                nextFace = tf.Master;
            }

            foreach (var nextEdge in nextFace.Edges)
            {
                var nextMid = nextEdge.MidPoint;
                foreach (var curEdge in face.Edges)
                {
                    var curMid = curEdge.MidPoint;


                    var dist = (nextMid - curMid).MagnitudeSquared;
                    if (dist < minEdgeLength)
                    {
                        minEdgeLength = dist;
                    }

                    if (dist > maxEdgeLength)
                    {
                        maxEdgeLength = dist;
                    }
                }
            }

            IEdge nextClosestEdge = null;
            IEdge currentClosestEdge = null;
            IDictionary<IEdge, IEdge> mappedEdges = new Dictionary<IEdge, IEdge>();
            IDictionary<IEdge, int> mappedNum = new Dictionary<IEdge, int>();
            // For each neighbour edge, the nearest current edge is found. By default the distance
            // is between edge midpoints. When TryGetClosestSpan succeeds, curMid and nextMid
            // become the closest points on curEdge and nextEdge, and that distance is used.
            foreach (var nextEdge in nextFace.Edges)
            {
                var minDist = double.MaxValue;
                var nextMid = nextEdge.MidPoint;
                var nextStart = nextEdge.StartPoint;
                var nextEnd = nextEdge.EndPoint;
                foreach (var curEdge in face.Edges)
                {
                    var curMid = curEdge.MidPoint;
                    nextMid = nextEdge.MidPoint;
                    var curStart = curEdge.StartPoint;
                    var curEnd = curEdge.EndPoint;

                    var currentDist = (nextMid - curMid).Magnitude;

                    var currentSpan = nextMid;

                    if (DefaultModeler.Modeler.TryGetClosestSpan(curEdge, nextEdge, out curMid, out currentSpan,
                        out var innerDist))
                    {
                        nextMid = currentSpan;
                        var disturbVectorOnNext = Direction.Zero;
                        var disturbVectorOnCur = Direction.Zero;
                        var length = Math.Min(curEdge.Length, nextEdge.Length);
                        // disturb is 2% of the shorter edge's length; e.g. edges of lengths 10 and
                        // 5 give a shift of 0.1.
                        var disturb = 0.02 * length;
                        bool adjust = false;

                        // If a closest point falls exactly on a vertex, that edge's outgoing
                        // tangent at the vertex is used. The other edge's tangent at its closest
                        // point is flipped, if needed, so that their dot product is not negative.
                        // When several of these four tests hold, the last one sets the vectors.
                        if (curMid.Equals(curEdge.StartVertexPoint))
                        {
                            disturbVectorOnCur = TrimmedCurve.StartTangentOut(curEdge);
                            disturbVectorOnNext = nextEdge.ProjectPoint(nextMid).Tangent;
                            if (Vector.Dot(disturbVectorOnCur, disturbVectorOnNext) < 0)
                            {
                                disturbVectorOnNext = -disturbVectorOnNext;
                            }

                            adjust = true;
                        }

                        if (curMid.Equals(curEdge.EndVertexPoint))
                        {
                            disturbVectorOnCur = TrimmedCurve.EndTangentOut(curEdge);
                            disturbVectorOnNext = nextEdge.ProjectPoint(nextMid).Tangent;
                            if (Vector.Dot(disturbVectorOnCur, disturbVectorOnNext) < 0)
                            {
                                disturbVectorOnNext = -disturbVectorOnNext;
                            }

                            adjust = true;
                        }

                        if (nextMid.Equals(nextEdge.StartVertexPoint))
                        {
                            disturbVectorOnNext = TrimmedCurve.StartTangentOut(nextEdge);
                            disturbVectorOnCur = curEdge.ProjectPoint(curMid).Tangent;
                            if (Vector.Dot(disturbVectorOnCur, disturbVectorOnNext) < 0)
                            {
                                disturbVectorOnCur = -disturbVectorOnCur;
                            }

                            adjust = true;
                        }

                        if (nextMid.Equals(nextEdge.EndVertexPoint))
                        {
                            disturbVectorOnNext = TrimmedCurve.EndTangentOut(nextEdge);
                            disturbVectorOnCur = curEdge.ProjectPoint(curMid).Tangent;
                            if (Vector.Dot(disturbVectorOnCur, disturbVectorOnNext) < 0)
                            {
                                disturbVectorOnCur = -disturbVectorOnCur;
                            }

                            adjust = true;
                        }

                        // Both points are moved by disturb against their vectors and projected
                        // back onto their edges. The distance is then measured between these moved
                        // points instead of using innerDist.
                        if (adjust)
                        {
                            curMid = curEdge.ProjectPoint(curMid - disturb * disturbVectorOnCur).Point;
                            nextMid = nextEdge.ProjectPoint(nextMid - disturb * disturbVectorOnNext).Point;

                            currentDist = (nextMid - curMid).Magnitude;
                        }
                        else
                        {
                            currentDist = innerDist;
                        }
                    }

                    // The strict comparison keeps the first current edge found when distances tie.
                    if (currentDist < minDist)
                    {
                        minDist = currentDist;
                        nextClosestEdge = nextEdge;
                        currentClosestEdge = curEdge;
                    }
                }

                // The first neighbour edge mapped to an edge is only recorded. Each further one
                // adds 1 to mappedNum, so the count is the number of extra edges and each extra edge needs one
                // soft point.
                if (!mappedEdges.ContainsKey(currentClosestEdge))
                {
                    mappedEdges.Add(new KeyValuePair<IEdge, IEdge>(currentClosestEdge, nextClosestEdge));
                    continue;
                }

                // E.g. if three neighbour edges are nearest to edge B, the first is recorded
                // above, the second sets mappedNum[B] to 1 and the third raises it to 2, so B
                // later gets points at 1/3 and 2/3.
                if (!mappedNum.ContainsKey(currentClosestEdge))
                {
                    mappedNum.Add(new KeyValuePair<IEdge, int>(currentClosestEdge, 1));
                    continue;
                }

                // The count is updated by removing the entry and re-adding it with one more.
                if (mappedNum.TryGetValue(currentClosestEdge, out var extraCount))
                {
                    mappedNum.Remove(currentClosestEdge);
                    mappedNum.Add(new KeyValuePair<IEdge, int>(currentClosestEdge, extraCount + 1));
                }
            }

            // Points are appended to currentSection, which is loftSections[secNum]. Only current
            // edges with extra matches get points, and once the budget reaches zero no further
            // edge is processed.
            foreach (var mappedEdge in mappedNum.Keys)
            {
                if (mappedNum.TryGetValue(mappedEdge, out var extraCount))
                {
                    // With a count of 2 the points go at proportions 1/3 and 2/3 of the edge. No more
                    // than remainingPtCount points are added across all edges.
                    for (int j = 0; j < extraCount; j++, remainingPtCount--)
                    {
                        if (remainingPtCount <= 0)
                        {
                            break;
                        }

                        var newPointPar = (j + 1.0) / (extraCount + 1.0);
                        var newPointLoc = transform * mappedEdge.EvalProportion(newPointPar).Point;

                        var blendPoint = new BlendPoint(newPointLoc, BlendPointType.Soft);
                        blendPoint.Param = mappedEdge.ProjectPointToCurve(transform.Inverse * newPointLoc).Param;

                        currentSection.Points.Add(blendPoint);

                        if (!wasAdded)
                        {
                            wasAdded = true;
                        }
                    }

                    if (remainingPtCount <= 0)
                    {
                        break;
                    }
                }
            }

            return wasAdded;
        }
    }
}
