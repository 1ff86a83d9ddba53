/*
 * Finds a simpler analytic curve that could stand in for an edge lying between two distinct faces.
 * When both faces are planar and the edge is not already a line, the method intersects the two
 * planes and orients the resulting line to run from the edge's start towards its end. For a spline
 * edge between a plane and a torus whose DirZ directions are parallel, it asks the default modeler
 * for their intersection. It accepts the first circle that Matches confirms by sampling points and
 * tangents along the edge, reversing it if needed. Every rejection returns through
 * TryGetHelper.Failed, which also fills the out value.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.AcisFoundation
{
    public static class AcisGeometryHelper
    {
        #region Policy for blended edges

        /// <summary>
        /// Checks run from cheapest to costliest: null, then degenerate, then side faces.
        /// Plane–plane pairs come next, and only spline edges reach the plane–torus tests.
        /// </summary>
        public static bool TryGetCurveForEdgeSimplification(IEdge edge, out ICurve curve)
        {
            if (edge == null)
            {
                return TryGetHelper.Failed(out curve);
            }
            if (edge.IsDegenerate)
            {
                return TryGetHelper.Failed(out curve);
            }
            IFace face1, face2;
            if (!EdgeHelper.GetRegularEdgeSideFaces(edge, out face1, out face2))
            {
                return TryGetHelper.Failed(out curve);
            }
            // The replacement curve comes from intersecting two surfaces, so both sides must be
            // different faces.
            if (face1 == face2)
            {
                return TryGetHelper.Failed(out curve);
            }
            SurfaceType surfaceType1 = face1.SurfaceType;
            SurfaceType surfaceType2 = face2.SurfaceType;
            // If the planes give no intersection line, the method falls through to the spline
            // test. That test then fails for a plane–plane pair, because neither plane–torus
            // branch applies.
            if (surfaceType1 == SurfaceType.Plane && surfaceType2 == SurfaceType.Plane && !edge.IsGeometry<ILine>())
            {
                ILine curveGeometry = face1.GetSurface<IPlane>().Intersect(face2.GetSurface<IPlane>());
                if (curveGeometry != null)
                {
                    // The intersection line may point either way, so it is flipped when it opposes
                    // the edge. For example, an edge from (0,0,0) to (0,0,-2) with a line
                    // direction of +Z gives a dot product of -1, and the line is rebuilt pointing
                    // along -Z.
                    Vector edgeVector = edge.EndPoint - edge.StartPoint;
                    if (Vector.Dot(edgeVector.Direction, curveGeometry.Direction) < 0)
                    {
                        curveGeometry = new Line(curveGeometry.Origin, -curveGeometry.Direction);
                    }
                    curve = curveGeometry;
                    return true;
                }
            }
            if (!edge.IsGeometry<ISpline>())
            {
                return TryGetHelper.Failed(out curve);
            }

            // The two branches pass the planar face first, whichever side it lies on.
            if (surfaceType1 == SurfaceType.Plane && surfaceType2 == SurfaceType.Torus)
            {
                return TryGetPlaneXTorusCurve(edge, face1, face2, out curve);
            }
            if (surfaceType2 == SurfaceType.Plane && surfaceType1 == SurfaceType.Torus)
            {
                return TryGetPlaneXTorusCurve(edge, face2, face1, out curve);
            }

            return TryGetHelper.Failed(out curve);
        }

        private static bool TryGetPlaneXTorusCurve(IEdge edge, IFace planarFace, IFace torusFace, out ICurve curve)
        {
            IPlane plane = planarFace.GetSurface<IPlane>();
            if (plane == null)
            {
                return TryGetHelper.Failed(out curve);
            }
            ITorus torus = torusFace.GetSurface<ITorus>();
            if (torus == null)
            {
                return TryGetHelper.Failed(out curve);
            }
            // The plane and torus are only intersected when their DirZ directions are parallel.
            if (!plane.DirZ.IsParallelTo(torus.DirZ))
            {
                return TryGetHelper.Failed(out curve);
            }
            ISurfaceSurfaceIntersection intersection = DefaultModeler.Modeler.Intersect(plane, torus);

            if (intersection == null)
            {
                return TryGetHelper.Failed(out curve);
            }

            // Any isolated intersection points reject the result, so only a result made purely of
            // curves goes on to matching.
            if (intersection.IntersectionPoints != null && intersection.IntersectionPoints.Count > 0)
            {
                return TryGetHelper.Failed(out curve);
            }

            if (intersection.IntersectionCurves == null)
            {
                return TryGetHelper.Failed(out curve);
            }

            foreach (var intersectionCurve in intersection.IntersectionCurves)
            {
                // Curves that are not circles are skipped, and the first matching circle is
                // returned, so any later circles are never tried.
                ICircle circle = intersectionCurve.Curve.GetGeometry<ICircle>();
                if (circle != null)
                {
                    bool reversed;
                    if (Matches(edge, circle, out reversed))
                    {
                        if (reversed)
                        {
                            curve = circle.Reverse;
                        }
                        else
                        {
                            curve = circle;
                        }
                        return true;
                    }
                }
            }

            return TryGetHelper.Failed(out curve);
        }

        /// <summary>
        /// Samples the edge at interval fractions 0/7 up to 6/7, for example 3/7 ≈ 0.4286, so the
        /// end of the interval itself is never sampled. Each edge point must equal its projection
        /// onto the circle. The first sample's tangent decides whether the circle runs with or
        /// against the edge, and every later sample must show that same relation.
        /// </summary>
        static bool Matches(IEdge edge, ICircle circle, out bool reversed)
        {
            Interval interval = edge.Interval;
            // An empty or zero interval gives nothing to sample, so the match fails.
            if (interval.IsEmpty || interval.IsZero)
            {
                return TryGetHelper.Failed(out reversed);
            }
            reversed = false;
            const int proportions = 7;
            for (int i = 0; i < proportions; i++)
            {
                double parameter = interval[(double)i / proportions];
                ICurveEvaluation eval1 = edge.Evaluate(parameter);
                ICurveEvaluation eval2 = circle.ProjectPoint(eval1.Point);
                if (eval1.Point != eval2.Point)
                {
                    return TryGetHelper.Failed(out reversed);
                }
                if (i == 0)
                {
                    if (eval1.Tangent == eval2.Tangent)
                    {
                        reversed = false;
                    }
                    else if (eval1.Tangent == -eval2.Tangent)
                    {
                        reversed = true;
                    }
                    else
                    {
                        return TryGetHelper.Failed(out reversed);
                    }
                }
                else if (reversed)
                {
                    if (eval1.Tangent != -eval2.Tangent)
                    {
                        return TryGetHelper.Failed(out reversed);
                    }
                }
                else if (eval1.Tangent != eval2.Tangent)
                {
                    return TryGetHelper.Failed(out reversed);
                }
            }
            return true;
        }

        #endregion
    }
}
