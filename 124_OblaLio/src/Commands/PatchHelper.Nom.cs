/*
 * Turns nominal patch edges into closed boundary loops, one per supporting surface, and fits
 * single analytic curves to chains of fins. SegregatePatchBoundaries drives the loop path. It
 * groups live edges whose master edge has one face by that face's surface, joins them into
 * composite curves, and merges loops whose surfaces coincide or contain them. It then closes each
 * open chain with a line or UV spline. End curves trimmed off during closing are rejoined and
 * closed on planes fitted to them, and the result is ordered by surface kind. FitWithAnalyticCurve
 * tries a shared circle, then a line, then a least-squares circle in the points' common plane.
 * ComputeCurveChainOrientation picks the sign of an axis from a chain's winding.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Linq;
using Math = System.Math;

namespace OblaLio.Commands
{
    public sealed partial class PatchHelper
    {
        /// <summary>
        /// Compares every circle against the head of the list, including the head against itself,
        /// and returns the head only when all share its center and radius within LengthAccuracy and
        /// have a parallel or antiparallel normal; any mismatch yields null.
        /// </summary>
        public static ICircle IsSameCircle(IList<ICircle> circles)
        {
            bool result = true;
            ICircle currentCircle = circles.GetHead();
            Point3D center = currentCircle.Origin;
            Direction normalDir = currentCircle.Direction;
            double radius = currentCircle.Radius;

            foreach (ICircle circle in circles)
            {
                double xDi = Point3D.GetDistanceOfTwoPoints(center, circle.Origin);
                double rotateAgl = AngleHelper.GetAngle(normalDir, circle.Direction);
                double rDif = Math.Abs(radius - circle.Radius);
                // The angle test rejects only normals that are far from both 0 and PI, so a
                // reversed circle still matches: normals (0,0,1) and (0,0,-1) give an angle of PI
                // and pass.
                if (xDi > Accuracy.LengthAccuracy || rDif > Accuracy.LengthAccuracy ||
                    ((rotateAgl >= Accuracy.AngleAccuracy) && (Math.Abs(rotateAgl - Math.PI) >= Accuracy.AngleAccuracy)))
                {
                    result = false;
                    break;
                }
            }

            if (result)
            {
                return currentCircle;
            }
            return null;
        }

        /// <summary>
        /// Tries cheaper exact answers before fitting: a circle shared by all fins, then a line for
        /// two points or collinear points, then a circle fitted in the points' plane. actTol
        /// receives the largest deviation of any fit point from the curve tried, and null means no
        /// curve qualified.
        /// </summary>
        public static ICurve FitWithAnalyticCurve(IList<IFin> finChain, IList<Point3D> fitPoints, double fitTol, out double actTol)
        {
            ICurve analyticCurve = null;
            actTol = 0;
            IList<ICircle> circles = new List<ICircle>();
            bool isAllCircles = true;
            // Any fin whose edge has no circle geometry or is deleted ends the scan, so the
            // shared-circle shortcut applies only when every fin lies on a circle.
            foreach (IFin fin in finChain)
            {
                IEdge edge = fin.Edge;
                ICircle circle = edge.GetGeometry<ICircle>();
                if (circle == null || edge == null || edge.IsDeleted)
                {
                    isAllCircles = false;
                    break;
                }
                circles.Add(circle);
            }

            if (isAllCircles)
            {
                ICircle sameCircle = IsSameCircle(circles);
                if (sameCircle != null)
                {
                    // The first fin's circle is returned as is; actTol stays 0 and fitPoints is
                    // never examined on this path.
                    return sameCircle;
                }
            }

            if (fitPoints.Count < 2)
            {
                return null;
            }

            // Two points always give a line through the first point toward the second, with actTol
            // left at 0.
            if (fitPoints.Count == 2)
            {
                Point3D point = fitPoints[0];
                Vector lineDir = (fitPoints[1] - fitPoints[0]);
                return new Line(point, lineDir.Direction);
            }

            // Each pair of consecutive points, seen from fitPoints[0], spans a plane whose normal
            // is collected; nearly collinear pairs are skipped. Example: points (0,0,0), (1,0,0),
            // (1,1,0) give directions 45 degrees apart and normal (0,0,1).
            IList<Direction> directions = new List<Direction>();
            for (int i = 1; i < fitPoints.Count - 1; i++)
            {
                Vector v1 = fitPoints[i] - fitPoints[0];
                Direction dr1 = v1.Direction;

                Vector v2 = fitPoints[i + 1] - fitPoints[0];
                Direction dr2 = v2.Direction;

                double agl1;
                Vector.TryGetAngleBetween(dr1, dr2, out agl1);
                if (agl1 > Accuracy.AngleAccuracy)
                {
                    Vector ve = Vector.Cross(dr1, dr2);
                    directions.Add(ve.Direction);
                }
            }

            // No normal means all points lie on a line as seen from the first point, so the line
            // runs from the first to the last point and actTol is the farthest point's distance
            // from it.
            if (directions.Count == 0)
            {
                Point3D point = fitPoints[0];
                Vector lineDir = (fitPoints[fitPoints.Count - 1] - fitPoints[0]);
                ILine line = new Line(point, lineDir.Direction);

                foreach (Point3D point3D in fitPoints)
                {
                    double dis = point3D.GetDistanceToLine(line);
                    if (dis > actTol)
                    {
                        actTol = dis;
                    }
                }
                return line;
            }

            // The normals are averaged into one plane normal. A normal that is neither parallel
            // nor antiparallel to the first, within the looser 1000 * AngleAccuracy, means the
            // points are not coplanar, and no curve is returned.
            Vector planeDir = directions[0].UnitVector;

            for (int i = 1; i < directions.Count; i++)
            {
                double agl;
                Vector.TryGetAngleBetween(directions[i], directions[0], out agl);
                double angA = 1000 * Accuracy.AngleAccuracy;
                if (agl >= angA && Math.Abs(agl - Math.PI) >= angA)
                {
                    return null;
                }

                // Antiparallel normals are subtracted so they reinforce instead of cancel: (0,0,1)
                // and (0,0,-1) give (0,0,1) - (0,0,-1) = (0,0,2), and dividing by the count of 2
                // yields (0,0,1).
                if (agl < angA)
                {
                    planeDir = planeDir + directions[i].UnitVector;
                }
                else
                {
                    planeDir = planeDir - directions[i].UnitVector;
                }
            }

            Vector dv = (planeDir / directions.Count);
            // The matrix maps the fitted plane's frame onto a frame at the origin with normal Z,
            // so the points land near z = 0 and a 2D circle fit can work on X and Y alone.
            IFrame frame = new Plane(fitPoints[0], dv.Direction).Frame;
            Point3D on0 = new Point3D(0, 0, 0);
            Direction nor = new Direction(0, 0, 1);
            IFrame frame2 = new Frame(on0, nor);
            Matrix transMatrix = Matrix.CreateTransformFromFrameToFrame(frame, frame2);

            double[] x = new double[fitPoints.Count];
            double[] y = new double[fitPoints.Count];


            int index = 0;
            foreach (Point3D point3D in fitPoints)
            {
                Point3D newP = transMatrix * point3D;
                x[index] = newP.X;
                y[index] = newP.Y;
                index++;
            }

            // The solver reads the planar coordinates and writes back the center (cx, cy) and
            // radius r used by the deviation check and by the circle built below.
            LeastSquares.SolveCircle(fitPoints.Count, x, y, out double cx, out double cy, out double r);

            actTol = 0;
            // The deviation of each point is the absolute difference between its distance to the
            // center and r. Example: center (0,0), r = 1 and point (1.1,0) give 0.1; the maximum
            // becomes actTol.
            for (int i = 0; i < fitPoints.Count; i++)
            {
                double tolt = Math.Abs(Math.Sqrt(((x[i] - cx) * (x[i] - cx)) + ((y[i] - cy) * (y[i] - cy))) - r);
                if (tolt > actTol)
                {
                    actTol = tolt;
                }
            }

            // The circle is kept only when the worst deviation is strictly below fitTol; otherwise
            // null is returned, but actTol still reports the deviation reached.
            if (actTol < fitTol)
            {
                Point3D circeCenter = new Point3D(cx, cy, 0);

                // The 2D center is mapped back to model space with the inverse transform, and the
                // averaged plane normal becomes the circle's axis.
                Circle circle = new Circle(transMatrix.Inverse * circeCenter, dv.Direction, r);
                analyticCurve = circle;
            }
            return analyticCurve;
        }

        /// <summary>
        /// Runs merge passes at most as many times as there were surfaces at the start. Each pass
        /// re-sorts surfaces by descending curve count, since merges change the counts. The loop
        /// stops early once a pass moves nothing. The same dictionary is modified and returned.
        /// </summary>
        static MultiValueDictionary<ISurface, CompositeCurve> SortConnectedLoops(MultiValueDictionary<ISurface, CompositeCurve> surfToCurves)
        {
            int numSurfaces = surfToCurves.Keys.Count;

            for (int i = 0; i < numSurfaces; i++)
            {
                List<ISurface> sortedSurfaces = new List<ISurface>(surfToCurves.Keys);
                // The comparator subtracts x's count from y's, so surfaces holding more curves
                // come first and act as merge targets first.
                sortedSurfaces.Sort(delegate (ISurface x, ISurface y) { return surfToCurves.GetValues(y).Count - surfToCurves.GetValues(x).Count; });

                if (!CheckAndMergeCompCurves(sortedSurfaces, surfToCurves))
                    break;
            }
            return surfToCurves;
        }

        /// <summary>
        /// Each surface in sorted order is tried as a target, and the other surfaces are scanned
        /// from the end of the list, those with the fewest curves first. Returns true right after
        /// the first target that gained any curve, so the caller re-sorts before merging more.
        /// </summary>
        private static bool CheckAndMergeCompCurves(List<ISurface> sortedSurfaces, MultiValueDictionary<ISurface, CompositeCurve> surfToCurves)
        {
            bool found = false;
            foreach (var surfFrom in sortedSurfaces)
            {
                foreach (var surfTo in sortedSurfaces.InReverse())
                {
                    // Keys can vanish from the dictionary during this pass, so a listed surface
                    // may no longer have any curves.
                    if (surfFrom == surfTo || !surfToCurves.ContainsKey(surfTo))
                        continue;

                    // The copy holds the curves that stay on surfTo; moved curves are removed from
                    // it, and the key is rebuilt from it afterward.
                    List<CompositeCurve> curvesToMove = new List<CompositeCurve>(surfToCurves.GetValues(surfTo));
                    // Coincident surfaces take over every curve. Otherwise a composite curve moves
                    // only if each of its trimmed curves passes the three-point containment test
                    // below.
                    if (surfFrom.CoincidentForms(surfTo))
                    {
                        foreach (var curve in surfToCurves.GetValues(surfTo))
                        {
                            found = true;
                            surfToCurves.Add(surfFrom, curve);
                            curvesToMove.Remove(curve);
                        }
                    }
                    else
                    {
                        foreach (var curve in surfToCurves.GetValues(surfTo))
                        {
                            bool coincident = true;
                            foreach (var trimCurve in curve.GetTrimmedCurves())
                            {
                                if (!Contains(surfFrom, trimCurve))
                                {
                                    coincident = false;
                                    break;
                                }
                            }

                            if (!coincident)
                                continue;

                            found = true;
                            surfToCurves.Add(surfFrom, curve);
                            curvesToMove.Remove(curve);
                        }
                    }

                    // surfTo is cleared and refilled with only the unmoved curves; when all were
                    // moved, the key disappears altogether.
                    surfToCurves.RemoveKey(surfTo);

                    foreach (var curve in curvesToMove)
                    {
                        surfToCurves.Add(surfTo, curve);
                    }
                }

                if (found)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Containment is approximated by testing only the start, mid and end points of the curve
        /// against the surface.
        /// </summary>
        static bool Contains(ISurface surface, ITrimmedCurve curve)
        {
            return (surface.ContainsPoint(curve.StartPoint) && surface.ContainsPoint(curve.MidPoint) &&
                surface.ContainsPoint(curve.EndPoint));
        }

        /// <summary>
        /// Create an array of nominal face-curve pairs
        /// </summary>
        static MultiValueDictionary<ISurface, CompositeCurve> SortPatchBoundariesBySurface(ICollection<INominalEdge> nomEdges)
        {
            // use a MultiValueDictionary to collect all edges for each surface
            MultiValueDictionary<INominalFace, INominalEdge> surfToEdges = new MultiValueDictionary<INominalFace, INominalEdge>();

            // First pass keeps live edges whose master edge borders exactly one face and keys them
            // by that master face.
            foreach (var edge in nomEdges)
            {
                if (edge.IsDeleted)
                    continue;

                INominalEdge masterEdge = Occurrence.GetMaster<INominalEdge>(edge);
                if (masterEdge.Faces.Count == 1)
                {
                    INominalFace masterFace = Occurrence.GetMaster<INominalFace>(masterEdge.Faces.GetFirstMember());
                    surfToEdges.Add(masterFace, masterEdge);
                }
            }

            MultiValueDictionary<ISurface, CompositeCurve> sortedSurfaces = new MultiValueDictionary<ISurface, CompositeCurve>();
            foreach (INominalFace nomFace in surfToEdges.Keys)
            {
                if (nomFace.IsDeleted)
                    continue;

                // get the parent surface for this face
                ISurface surface = nomFace.ModelerFace.Surface;

                ICollection<ITrimmedCurve> curves = new Set<ITrimmedCurve>();

                // Second pass collects every live edge in the input whose own Faces set contains
                // the master face. The Set drops duplicate curves before they are joined.
                foreach (var edge in nomEdges)
                {
                    if (!edge.IsDeleted && edge.Faces.Contains(nomFace))
                    {
                        curves.Add(edge.ModelerEdge);
                    }
                }

                // A face that no input edge lists directly gets no curves and is skipped instead
                // of producing empty composites.
                if (curves.Count == 0)
                {
                    continue;
                }
                ICollection<CompositeCurve> compCurves = CompositeCurveHelper.Create(curves, Accuracy.LengthAccuracySquared);

                sortedSurfaces.AddRange(surface, compCurves);
            }

            return SortConnectedLoops(sortedSurfaces);
        }

        /// <summary>
        /// Returns null for an already closed boundary. On a plane the gap is bridged by a straight
        /// segment from start to end, parameterised 0 to its length, and a zero-length gap yields
        /// null. On other surfaces the modeler builds a spline through UV points taken from the
        /// boundary's curves, replaced by a simpler curve when one is found.
        /// </summary>
        private static ITrimmedCurve CreateClosingCurve(ISurface surface, CompositeCurve openBoundary)
        {
            if (openBoundary.IsClosed)
            {
                return null;
            }

            ITrimmedCurve curve;
            if (surface is IPlane)
            {
                Point3D sPt = openBoundary.StartPoint;
                Vector v = (openBoundary.EndPoint - openBoundary.StartPoint);
                if (v.Direction.IsZero)
                {
                    return null;
                }

                curve = new TrimmedCurve(new Line(sPt, v.Direction), new Interval(0, v.Magnitude));
            }
            else
            {
                IList<ParamUV> pts = ComputeUVPoints(surface, openBoundary.GetTrimmedCurves().ToArray());
                curve = DefaultModeler.Modeler.CreateSplineUV(pts, surface);
                if (curve != null)
                {
                    ITrimmedCurve simpleCurve = CurveSimplifyHelper.SimplifyCurve(curve);
                    if (simpleCurve != null)
                    {
                        curve = simpleCurve;
                    }
                }
            }

            return curve;
        }

        /// <summary>
        /// Closes an open boundary by splitting off the leftover curves 
        /// and adding a closing curve created from the start and end points.
        /// </summary>
        static CompositeCurve CreateClosedBoundary(ISurface surface, CompositeCurve compCurve, out ICollection<ITrimmedCurve> leftoverCurves)
        {
            // Returns null for an empty chain and closed chains unchanged. Otherwise it makes up
            // to one attempt per original curve. Each attempt builds a closing curve and checks it
            // against every curve. It then accepts the result, drops an offending end curve into
            // leftoverCurves and retries, or gives up with null.
            List<ITrimmedCurve> sortedCurves = new List<ITrimmedCurve>(compCurve.GetTrimmedCurves());
            leftoverCurves = new Set<ITrimmedCurve>();

            if (sortedCurves.Count < 1)
            {
                return null;
            }

            if (compCurve.IsClosed)
            {
                return compCurve;
            }

            CompositeCurve openSeg = new CompositeCurve(compCurve);

            int initialCount = sortedCurves.Count;

            for (int xx = 0; xx < initialCount; xx++)
            {
                ITrimmedCurve closingCurve = CreateClosingCurve(surface, openSeg);
                if (closingCurve == null)
                {
                    return null;
                }

                bool valid = true;
                int numCurves = sortedCurves.Count;
                for (int curveIndex = 0; curveIndex < numCurves; curveIndex++)
                {
                    valid = true;
                    ITrimmedCurve curve = sortedCurves[curveIndex];

                    Interval interval = curve.Interval;
                    Interval closingInterval = closingCurve.Interval;

                    // Two curves on the same geometry clash when either interval's Low lies
                    // strictly inside the other's. Example: [0,2] and [1,3] clash, since 1 lies
                    // inside (0,2).
                    if (curve.CoincidentForms(closingCurve))
                    {
                        if ((interval.Low > closingInterval.Low && interval.Low < closingInterval.High) ||
                            (closingInterval.Low > interval.Low && closingInterval.Low < interval.High))
                        {
                            valid = false;
                        }
                    }

                    // A zero-length curve or closing curve can't form a proper boundary, so it
                    // marks the attempt invalid.
                    if (Accuracy.LengthIsZero(curve.Length) || Accuracy.LengthIsZero(closingCurve.Length))
                    {
                        valid = false;
                    }

                    if (valid)
                    {
                        // Any intersection disqualifies the closing curve except at a chain end
                        // with the expected count. A single curve meets it at both ends, giving
                        // two hits; the first or last of several curves touches it once.
                        ICollection<ICurveCurveIntPoint> curveIntersections = TrimHelper.IntersectCurves(curve, closingCurve);
                        if (curveIntersections.Count > 0)
                        {
                            valid = false;

                            ICurveCurveIntPoint[] intersections = curveIntersections.ToArray();
                            if ((curveIndex == 0 || curveIndex == (sortedCurves.Count - 1))
                                && ((sortedCurves.Count == 1 && intersections.Length == 2)
                                    || (sortedCurves.Count > 1 && intersections.Length == 1)))
                            {
                                valid = true;
                                Point3D intPt = curve.Evaluate(intersections[0].First.Param).Point;
                                // When a single curve meets the closing curve exactly at its
                                // endpoints, the midpoint decides. Off the closing curve, compared
                                // as a squared distance against LengthAccuracy, it is a distinct
                                // arc and checking moves on. On it, the curve duplicates the
                                // closing curve.
                                if ((closingCurve.StartPoint == intPt || closingCurve.EndPoint == intPt) && intersections.Length == 2)
                                {
                                    Point3D intPt2 = curve.Evaluate(intersections[1].First.Param).Point;
                                    if (closingCurve.StartPoint == intPt2 || closingCurve.EndPoint == intPt2)
                                    {
                                        Point3D midPt = curve.MidPoint;
                                        if ((closingCurve.ProjectPoint(midPt).Point - midPt).MagnitudeSquared > Accuracy.LengthAccuracy)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            valid = false;
                                        }
                                    }
                                }
                            }
                        }
                        else if (curveIntersections.Count == 0)
                        {
                            // Even without reported intersections, a curve whose both endpoints
                            // coincide with the closing curve's endpoints gets the same midpoint
                            // test for duplication.
                            Point3D newStPt = curve.StartPoint;
                            if (closingCurve.StartPoint == newStPt || closingCurve.EndPoint == newStPt)
                            {
                                Point3D newEndPt = curve.EndPoint;
                                if (closingCurve.StartPoint == newEndPt || closingCurve.EndPoint == newEndPt)
                                {
                                    Point3D midPt = curve.MidPoint;
                                    if ((closingCurve.ProjectPoint(midPt).Point - midPt).MagnitudeSquared > Accuracy.LengthAccuracy)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        valid = false;
                                    }
                                }
                            }
                        }
                    }

                    if (!valid)
                    {
                        // An offending curve at either end of the chain is set aside as a leftover
                        // and its segment is removed from openSeg, so the next attempt closes a
                        // shorter chain. An offending curve in the middle can't be trimmed away,
                        // so the whole boundary fails.
                        if (curveIndex == 0 || curveIndex == (sortedCurves.Count - 1))
                        {
                            // Remove this offending curve and remove the candidate closing curve;
                            // then re-check
                            leftoverCurves.Add(curve);

                            if (curveIndex == 0)
                            {
                                openSeg.RemoveStartSegment();
                                break;
                            }

                            openSeg.RemoveEndSegment();
                            break;
                        }
                        return null;
                    }
                }

                // valid survives only when every curve passed this attempt, and only then is the
                // closing curve appended to finish the loop.
                if (valid)
                {
                    // OK, we've confirmed this patch is a clean boundary.
                    openSeg.Add(closingCurve);
                    return openSeg;
                }
            }
            return null;
        }

        /// <summary>
        /// Orders boundaries in three buckets, each keeping input order: other surfaces first, then
        /// planes and modeler surfaces, then spheres and tori last. The sphere or torus test runs
        /// first, so such a surface lands last even if it also matches the plane test.
        /// </summary>
        private static ICollection<KeyValuePair<ISurface, CompositeCurve>> SortBoundaries(ICollection<KeyValuePair<ISurface, CompositeCurve>> boundaries)
        {
            List<KeyValuePair<ISurface, CompositeCurve>> sortedB = new List<KeyValuePair<ISurface, CompositeCurve>>();
            List<KeyValuePair<ISurface, CompositeCurve>> planes = new List<KeyValuePair<ISurface, CompositeCurve>>();
            List<KeyValuePair<ISurface, CompositeCurve>> periodicalS = new List<KeyValuePair<ISurface, CompositeCurve>>();

            foreach (var pair in boundaries)
            {
                if (pair.Key is ISphere || pair.Key is ITorus)
                {
                    periodicalS.Add(pair);
                }
                else if (pair.Key is IPlane || pair.Key is IModelerSurface)
                {
                    planes.Add(pair);
                }
                else
                {
                    sortedB.Add(pair);
                }
            }

            if (planes.Count > 0)
            {
                sortedB.AddRange(planes);
            }


            if (periodicalS.Count > 0)
            {
                sortedB.AddRange(periodicalS);
            }

            return sortedB;
        }

        static ICollection<KeyValuePair<ISurface, CompositeCurve>> SegregatePatchBoundaries(ICollection<INominalEdge> nomEdges)
        {
            // Separate the loops
            MultiValueDictionary<ISurface, CompositeCurve> sortedSurfaces = SortPatchBoundariesBySurface(nomEdges);

            // Set storage drops duplicate surface-boundary pairs before sorting.
            Set<KeyValuePair<ISurface, CompositeCurve>> sortedBoundaries = new Set<KeyValuePair<ISurface, CompositeCurve>>();
            Set<ITrimmedCurve> leftoverCurves = new Set<ITrimmedCurve>();

            foreach (ISurface surface in sortedSurfaces.Keys)
            {
                // Each surface's composite curves are merged again before closing, so pieces
                // joined by the loop merging can form longer chains.
                foreach (CompositeCurve compCurve in CompositeCurveHelper.Merge(sortedSurfaces.GetValues(surface), Accuracy.LengthAccuracySquared))
                {
                    ICollection<ITrimmedCurve> leftovers;
                    CompositeCurve fixedCurve = CreateClosedBoundary(surface, compCurve, out leftovers);

                    if (fixedCurve != null)
                    {
                        sortedBoundaries.Add(new KeyValuePair<ISurface, CompositeCurve>(surface, fixedCurve));
                    }
                    else
                    {
                        // Leftovers are gathered only from chains that could not be closed; curves
                        // trimmed from chains that did close are discarded.
                        leftoverCurves.AddRange(leftovers);
                    }
                }
            }

            // if we have curves that didn't fit in anywhere, make a new plane
            // (Most likely, this happens if the patch is entirely planar and
            //  generates no nominal faces.)
            if (leftoverCurves.Count > 0)
            {
                // Leftover curves are rejoined into chains, each closed on a plane fitted to its
                // curves; chains with no fitting plane or no valid closure are dropped.
                foreach (CompositeCurve leftovers in CompositeCurveHelper.Create(leftoverCurves, Accuracy.LengthAccuracySquared))
                {
                    IPlane newPlane = GeometryHelper.GetPlane(leftovers.GetTrimmedCurves());
                    if (newPlane != null)
                    {
                        ICollection<ITrimmedCurve> unused;
                        CompositeCurve fixedCurve = CreateClosedBoundary((ISurface)newPlane, leftovers, out unused);
                        if (fixedCurve != null)
                        {
                            sortedBoundaries.Add(new KeyValuePair<ISurface, CompositeCurve>(newPlane, fixedCurve));
                        }
                    }
                }
            }

            // The closed boundaries go through the surface-kind ordering before being returned.
            return SortBoundaries(sortedBoundaries);
        }

        static ICollection<KeyValuePair<ISurface, CompositeCurve>> CreatePlanarBoundaries(ICollection<INominalEdge> nomEdges)
        {
            // Unlike SegregatePatchBoundaries, every live edge is used whatever its face count.
            // All curves are closed on planes fitted to each joined chain, and the result is
            // returned without surface-kind ordering.
            Set<KeyValuePair<ISurface, CompositeCurve>> sortedBoundaries = new Set<KeyValuePair<ISurface, CompositeCurve>>();
            Set<ITrimmedCurve> planarCurves = new Set<ITrimmedCurve>();

            foreach (var edge in nomEdges)
            {
                if (edge.IsDeleted)
                    continue;

                planarCurves.Add(edge.ModelerEdge);
            }

            if (planarCurves.Count > 0)
            {
                foreach (CompositeCurve patchCurves in CompositeCurveHelper.Create(planarCurves, Accuracy.LengthAccuracySquared))
                {
                    IPlane newPlane = GeometryHelper.GetPlane(patchCurves.GetTrimmedCurves());
                    if (newPlane != null)
                    {
                        ICollection<ITrimmedCurve> unused;
                        CompositeCurve fixedCurve = CreateClosedBoundary((ISurface)newPlane, patchCurves, out unused);
                        if (fixedCurve != null)
                        {
                            sortedBoundaries.Add(new KeyValuePair<ISurface, CompositeCurve>(newPlane, fixedCurve));
                        }
                    }
                }
            }

            return sortedBoundaries;
        }

        /// <summary>
        /// Unwraps a parameter value in a range: 0 &lt;= param &lt; 2*period
        /// </summary>
        private static double ApplySeamCorrection(double param, double period, int numCrossovers)
        {
            // Wraps param into [0, period) and then adds one period for an odd number of
            // crossovers. Example: period 2π ≈ 6.283, param -1, 3 crossovers gives 5.283 and then
            // 11.566. A period at or below DoubleAccuracy returns param untouched, which also
            // keeps the wrapping loops from running without end.
            if (period > Accuracy.DoubleAccuracy)
            {
                while (param < 0)
                {
                    param += period;
                }
                while (param >= period)
                {
                    param -= period;
                }
                return param + ((numCrossovers % 2) * period);
            }
            return param;
        }

        /// <summary>
        /// Returns axisDir or its negation so the result agrees with the winding normal estimated
        /// from the chain's points. Open chains, single closed curves and closed multi-curve chains
        /// each use their own estimate.
        /// </summary>
        public static Direction ComputeCurveChainOrientation(CompositeCurve curveChain, Direction axisDir)
        {
            Direction result = axisDir;

            Point3D start = curveChain.StartPoint;
            Point3D end = curveChain.EndPoint;

            if (!curveChain.IsClosed)
            {

                // Sum up the vectors from the end point to the start point.  If the sum has
                // a negative dot product with the bottom direction, then we reverse the axis.
                Vector sumvec = new Vector(0, 0, 0);
                // For an open chain each segment's midpoint is crossed with the endpoints and the
                // unit normals are summed. Example: start (1,0,0), end (-1,0,0), mid (0,1,0) give
                // a cross product of (0,0,2); with axis (0,0,-1) the dot product is negative and
                // the result flips to (0,0,1).
                foreach (var trimmedCurve in curveChain.TrimmedCurves)
                {
                    Point3D mid = trimmedCurve.MidPoint;

                    Direction dir1 = (end - mid).Direction;
                    Direction dir2 = (start - mid).Direction;
                    Direction vecDir = Direction.Cross(dir1, dir2);

                    // A midpoint collinear with the endpoints gives a zero cross product and is
                    // left out of the sum.
                    if (!vecDir.IsZero)
                    {
                        sumvec += vecDir.UnitVector;
                    }
                }

                if (Vector.Dot(sumvec.Direction, axisDir) < 0.0)
                {
                    result = -axisDir;
                }
            }
            else if (curveChain.TrimmedCurves.Count == 1)
            {
                ITrimmedCurve open = curveChain.TrimmedCurves.GetFirstMember();

                // A single closed curve has matching endpoints, so two interior samples are used
                // instead. Example: interval [0,4] gives t1 = 1 and t2 = 3, and the chord p1→p2 is
                // crossed with p1→start.
                double t1 = (open.Interval.Low * 0.75) + (open.Interval.High * 0.25);
                double t2 = (open.Interval.Low * 0.25) + (open.Interval.High * 0.75);

                Point3D p1 = open.Evaluate(t1).Point;
                Point3D p2 = open.Evaluate(t2).Point;

                Direction dir1 = (p2 - p1).Direction;
                Direction dir2 = (start - p1).Direction;

                Direction vecDir = Direction.Cross(dir1, dir2);

                if (Vector.Dot(vecDir, axisDir) < 0.0)
                {
                    result = -axisDir;
                }
            }
            else
            {
                // Closed curves
                Vector sumvec = new Vector(0, 0, 0);

                // Compute midpoints of edges
                List<Point3D> points = new List<Point3D>();
                // The start point plus every segment midpoint form a closed polygon whose corner
                // normals approximate the loop's winding.
                points.Add(start);
                foreach (var trimmedCurve in curveChain.TrimmedCurves)
                {
                    points.Add(trimmedCurve.MidPoint);
                }

                int inc = points.Count;
                for (int i = 0; i < inc; i++)
                {
                    // Each corner crosses the edge to the next point with the edge back to the
                    // previous one, and the modulo wraps the last corners onto the first points.
                    // Example: four points give i = 3 the edges p0→p1 and p0→p3. Collinear corners
                    // give zero and are skipped.
                    Vector curVec = Vector.Cross(points[(i + 2) % inc] - points[(i + 1) % inc], points[i] - points[(i + 1) % inc]);
                    if (!curVec.Direction.IsZero)
                    {
                        sumvec += curVec.Direction.UnitVector;
                    }
                }

                if (Vector.Dot(sumvec.Direction, axisDir) < 0.0)
                {
                    result = -axisDir;
                }
            }

            return result;
        }
    }
}
