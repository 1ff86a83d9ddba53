/*
 * Works out, for a sketch curve about to be dragged, which neighbouring curves should limit its
 * movement, and stores each limit as a getter that builds a DragBoundary only when called. It
 * builds on the inherited relationship cache: SetCurveTranslationBoundaries reads point and curve
 * connections from it and files the getters under the dragged curve. DragBoundarySets later calls
 * every stored getter and groups the results per key. The plane supplies the normal passed to each
 * boundary, and ClearAllTemporaryInformation resets this state together with the base cache's
 * state.
 */
using System.Collections.Generic;

using OblaLio.Collections;

using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    public class SketchDragContext : SketchRelationshipCache
    {
        readonly IPlane plane;
        private readonly List<ICurveRelationship> newRelationships = new List<ICurveRelationship>();
        /// <summary>
        /// Keyed by the dragged curve; one curve can hold several getters, one per neighbour that
        /// constrains it.
        /// </summary>
        private readonly MultiValueDictionary<IEvaluation, DragBoundaryGetter> dragBoundaryGetters = new MultiValueDictionary<IEvaluation, DragBoundaryGetter>();
        internal List<Point3D> IgnoreVertices = new List<Point3D>();

        public SketchDragContext(IList<ISketchCurve> allCurves, IPlane plane)
            : base(allCurves)
        {
            this.plane = plane;
        }

        public delegate DragBoundary DragBoundaryGetter();

        public IPlane Plane
        {
            get { return plane; }
        }

        private Direction DirZ { get { return plane.DirZ; } }

        public List<ICurveRelationship> NewRelationships { get { return newRelationships; } }

        public MultiValueDictionary<IEvaluation, DragBoundaryGetter> DragBoundaryGetters { get { return dragBoundaryGetters; } }

        /// <summary>
        /// Builds a new dictionary on every read and calls every stored getter again, so boundaries
        /// are computed from the geometry as it stands at read time. Keys with no getters never
        /// appear, because SetCurveTranslationBoundaries adds nothing for them.
        /// </summary>
        public Dictionary<IEvaluation, DragBoundarySet> DragBoundarySets
        {
            get
            {
                Dictionary<IEvaluation, DragBoundarySet> result = new Dictionary<IEvaluation, DragBoundarySet>();
                foreach (IEvaluation key in dragBoundaryGetters.Keys)
                {
                    result[key] = new DragBoundarySet();
                    foreach (DragBoundaryGetter getter in dragBoundaryGetters.GetValues(key))
                    {
                        result[key].Add(getter());
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Chooses the boundary kind by the dragged curve's shape: full circles and arcs get
        /// distance boundaries from their centre, and any other curve gets tangent boundaries
        /// against circles or ellipses touching its end points. Each getter captures the loop's
        /// connection, so calling it later still refers to that neighbour.
        /// </summary>
        public void SetCurveTranslationBoundaries(ISketchCurve curve)
        {
            List<DragBoundaryGetter> boundaryGetters = new List<DragBoundaryGetter>();
            if (curve.TrimmedCurve.IsGeometry<ICircle>())
            {
                ICircle circle = (ICircle)curve.TrimmedCurve.Curve;
                // A full circle has no end points, so connections are taken over the whole curve
                // instead.
                if (curve.IsPeriodic)
                {
                    foreach (ICurvePoint point in GetCurvePointConnections(curve))
                    {
                        ICurvePoint myPoint = curve.GetCurvePoint(point.Point);
                        // Only tangent contacts with a different circle count; a zero tangent or
                        // the circle's own trimmed curve is skipped.
                        if (!point.Tangent.IsZero && point.Parent.TrimmedCurve != curve.TrimmedCurve &&
                            point.Parent.TrimmedCurve.IsGeometry<ICircle>())
                        {
                            // Skipped when this circle's own point at the contact location is its
                            // centre.
                            if (!(myPoint != null && myPoint.Evaluation is OriginPoint))
                            {
                                boundaryGetters.Add(delegate { return DragBoundary.GetDistanceDragBoundary(circle.Origin, point.Parent.TrimmedCurve, circle.Radius, DirZ); });
                            }
                        }
                    }
                }
                else
                {
                    // An arc is constrained through the connections at each of its end points.
                    foreach (ICurvePoint endPoint in curve.GetEndPoints())
                    {
                        foreach (ICurvePoint point in GetCurvePointConnections(endPoint))
                        {
                            // A line running along the arc's end tangent is skipped, as are centre
                            // points and the arc itself.
                            if (point.Parent.TrimmedCurve.IsGeometry<ILine>() && point.Tangent.IsParallelTo(endPoint.Tangent))
                                continue;
                            if (!(point.Evaluation is OriginPoint) && point.Parent != curve)
                            {
                                boundaryGetters.Add(delegate { return DragBoundary.GetDistanceDragBoundary(circle.Origin, point.Parent.TrimmedCurve, circle.Radius, DirZ); });
                            }
                        }
                    }
                }
            }
            else
            {
                // Here the dragged curve is the one meeting a circle or ellipse, so the boundary
                // keeps it from crossing that neighbour.
                foreach (ICurvePoint endPoint in curve.GetEndPoints())
                {
                    foreach (ISketchCurve c in GetSketchCurveConnections(endPoint))
                    {
                        OblaLio.Geometry.ICurve circCurve = c.TrimmedCurve.Curve;
                        if (circCurve is ICircle || circCurve is IEllipse)
                        {
                            Point3D origin = ((IHasOrigin)circCurve).Origin;
                            // Skipped when the neighbour's centre lies on the dragged curve.
                            if (!curve.TrimmedCurve.ContainsPoint(origin))
                            {
                                ICurveEvaluation projEval = circCurve.ProjectPoint(endPoint.Point);
                                ILine boundaryLine = new Line(endPoint.Point, endPoint.Tangent);
                                // The end point is projected onto the neighbour; a boundary is
                                // added only if the end point is not already tangent there. The
                                // boundary line runs through the end point along its tangent.
                                if (!endPoint.IsTangentTo(projEval))
                                {
                                    boundaryGetters.Add(delegate { return DragBoundary.GetTangentDragBoundary(c.TrimmedCurve, boundaryLine, DirZ); });
                                }
                            }
                        }
                    }
                }
            }
            // Keeps curves with no constraints out of the dictionary, so DragBoundarySets has no
            // empty entries for them.
            if (boundaryGetters.Count > 0)
                dragBoundaryGetters.AddRange(curve, boundaryGetters);
        }

        /// <summary>
        /// Resets only the added relationships; the ignore list, the lists kept here and the
        /// per-curve cache stay as they are.
        /// </summary>
        public void ClearRelationshipTableChanges()
        {
            RelationshipTable.Clear();
        }

        public override void ClearAllTemporaryInformation()
        {
            base.ClearAllTemporaryInformation();
            IgnoreVertices.Clear();
            dragBoundaryGetters.Clear();
            newRelationships.Clear();
        }
    }
}
