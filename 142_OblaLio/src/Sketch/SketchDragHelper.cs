/*
 * Builds the chain of curve-dragging operations that one sketch drag sets off. Each drag entry
 * method returns a DragHelperResult that holds operations for the curves it changes directly, plus
 * deferred entry points (delegates) for the next ring of related curves. Dragging or rescaling a
 * curve runs through MapOperation: it merges coincident curves, asks an OperationGetter for the
 * operation, marks the curves in the context's IgnoreList, and queues tangent-neighbour updates
 * and MoveOnCurveVertices. MoveOnCurveVertices queues DragVertex for related points, and
 * DragVertex can call back into DragCurve, RescaleCurve or DragLineVertex. The shared
 * SketchDragContext, with its IgnoreList and IgnoreVertices, stops this spread from handling a
 * curve or point twice. Because branches are delegates, they see those sets as they stand when the
 * caller invokes them, not as they stood when the branches were queued.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Sketch.DraggingOperations;
using OblaLio.Modeler;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Stateless helpers; all drag state lives in the SketchDragContext passed to each call.
    /// </summary>
    public static class SketchDragHelper
    {
        /// <summary>
        /// Joins the items with ", " between them and no separator at either end; each item is
        /// appended as an object, so its ToString text is used. For example, {3, 7, 9} gives "3, 7,
        /// 9", and an empty sequence gives an empty string.
        /// </summary>
        public static string EnumerableToString<T>(IEnumerable<T> e)
        {
            StringBuilder result = new System.Text.StringBuilder();
            // Stays true until the first item is written, so the separator goes only between
            // items.
            bool isFirst = true;
            foreach (T o in e)
            {
                if (isFirst)
                    isFirst = false;
                else
                    result.Append(", ");
                result.Append(o);
            }
            return result.ToString();
        }

        /// <summary>
        /// Gives a curve an integer label for the debug text of DraggingOperationToString. A
        /// section curve uses the Id of the master INominalFace of its face. A UV curve uses 1000
        /// times its U/V value plus its index, so a cast value of 1 with index 5 gives 1005. Any
        /// other curve uses its master curve's Id, or the Id of the parent Evaluation when that
        /// master is implicit.
        /// </summary>
        private static int GetIdValue(ISketchCurve curve)
        {
            if (curve is ISectionCurve)
                return SectionHelper.GetFace(curve).GetMaster<INominalFace>().Id.Value;
            var uvCurve = curve as IUVSketchCurve;
            if (uvCurve != null)
                return 1000 * (int)uvCurve.UorV + uvCurve.Index;
            var c = curve.GetMaster<ISketchCurve>();
            if (c.IsImplicit) // walking up parents to find explicit isn't supported at all layers
                return c.GetParent<Evaluation>().Id.Value;
            return c.Id.Value;
        }

        /// <summary>
        /// Produces "TypeName: ids -&gt; ids". Each curve in DependsOnCurves and AffectedCurves
        /// becomes its GetIdValue number, so a result could read "RetrimEndPoint: 12, 40 -&gt; 12".
        /// </summary>
        public static string DraggingOperationToString(ICurveDraggingOperation o)
        {
            var result = new StringBuilder(o.GetType().Name + ": ");
            result.Append(EnumerableToString(o.DependsOnCurves.Convert(GetIdValue)));
            result.Append(" -> ");
            result.Append(EnumerableToString(o.AffectedCurves.Convert(GetIdValue)));
            return result.ToString();
        }

        /// <summary>
        /// Re-fits a line or circle that is tangent to curves which are moving. The relationships
        /// found at the curve's start and end decide the operation. With two tangent sides, a
        /// circle gets Refillet and a line gets DragLineTwoTangent. With one side, a circle is
        /// rescaled to stay tangent to that neighbour, and a line is dragged from the far end of
        /// that tangency. With no tangent side, or if the curve is already ignored or is neither a
        /// line nor a circle, the result is empty.
        /// </summary>
        private static DragHelperResult UpdateTangentLineOrCircle(ISketchCurve curve, SketchDragContext context)
        {
            var result = new DragHelperResult();
            bool isCircle = curve.TrimmedCurve.IsGeometry<ICircle>();
            bool isLine = curve.TrimmedCurve.IsGeometry<ILine>();
            if (context.IgnoreList.Contains(curve) || !isCircle && !isLine)
                return result;
            List<ICurveRelationship> filletCurveRelationships = new List<ICurveRelationship>();
            // IgnoreList is cleared only inside this SetBackupCollection scope, so the tangent
            // lookup can consider every curve, including ones already marked as handled in this
            // drag.
            using (new SetBackupCollection<ISketchCurve>(context.IgnoreList))
            {
                context.IgnoreList.Clear();
                ICurveRelationship start, end;
                GetFilletSideCurves(curve, context, out start, out end);
                if (start != null)
                    filletCurveRelationships.Add(start);
                if (end != null)
                    filletCurveRelationships.Add(end);
            }
            // Stays empty unless the one-sided case below names a point that MoveOnCurveVertices
            // must leave alone.
            ICollection<Point3D> skipVertices = EmptyCollection<Point3D>.Default;
            // Exactly two tangent sides means the curve runs between two tangent neighbours, as a
            // fillet arc or a line touching both.
            if (filletCurveRelationships.Count == 2)
            {
                if (isCircle)
                    result.Add(new Refillet(filletCurveRelationships[0], filletCurveRelationships[1]));
                else
                    result.Add(new DragLineTwoTangent(filletCurveRelationships[0].Reverse, filletCurveRelationships[1].Reverse));
            }
            else if (filletCurveRelationships.Count == 1)
            {
                if (isCircle)
                {
                    // Only one neighbour holds the circle, so it is rescaled to keep touching
                    // SecondCurve, and its origin point is kept out of vertex propagation.
                    result.Add(new RescaleCircleToKeepTangent(curve, filletCurveRelationships[0].SecondCurve));
                    skipVertices = CollectionHelper.Create(new OriginPoint(curve.TrimmedCurve).Point);
                }
                else
                {
                    // FirstCurvePoint is this line's endpoint at the tangency. It is cast to
                    // ISegmentPoint and then its Evaluation to EndPoint, so a point of any other
                    // kind throws InvalidCastException. OtherEndPoint then gives the line's
                    // opposite, free end, and the operation and skip list are built around that
                    // point.
                    var curvePoint = curve.GetCurvePoint(((EndPoint)((ISegmentPoint)filletCurveRelationships[0].FirstCurvePoint).Evaluation).OtherEndPoint);
                    result.Add(new DragLineOurEndTangent(filletCurveRelationships[0].Reverse, new CurvePointLocation(curvePoint)));
                    skipVertices = CollectionHelper.Create(curvePoint.Point);
                }
            }
            else
                return result;
            // Marks the curve as handled before the branches run, so a branch that reaches this
            // curve again stops at the IgnoreList check at the top.
            context.IgnoreList.Add(curve);
            // Both endpoints are skip vertices, so only tangencies away from the ends (already
            // covered by the operation above) are queued as tangent-neighbour branches.
            result.AddBranches(UpdateTangentCurves(context, curve, null, CollectionHelper.Create(curve.EndPoint, curve.StartPoint)));
            result.AddBranch(() => MoveOnCurveVertices(curve, context, skipVertices));
            return result;
        }


        /// <summary>
        /// Moves one endpoint of a line while keeping any tangency the line has. If the dragged end
        /// itself is tangent to something, the whole line is refitted by UpdateTangentLineOrCircle.
        /// If the other end is tangent to a curve, the dragged end is either retrimmed to where the
        /// line meets the curve on that curve's far side, or dragged with DragLineOtherEndTangent.
        /// If neither end is tangent, the end is simply retrimmed.
        /// </summary>
        private static DragHelperResult DragLineVertex(ICurvePoint curvePoint, IDraggedCurveEvaluator<Point3D> dragPoint, SketchDragContext context)
        {
            var result = new DragHelperResult();
            ISketchCurve curve = curvePoint.Parent;
            // Only lines are handled; a call for any other curve returns an empty result.
            if (!curve.TrimmedCurve.IsGeometry<ILine>())
                return result;
            ITrimmedCurve alternateCurve = null;
            // For a section curve the context may supply an alternate trimmed curve, which limits
            // which ends can be dragged and where a plain retrim goes.
            if (curve is ISectionCurve)
            {
                IList<ISketchCurve> coincidence;
                ICollection<ICurveRelationship> relationships;
                context.GetCoincidentCurvesAndRelationships(curve, out coincidence, out relationships, out alternateCurve);
            }
            // The curve point must be a segment point whose evaluation is an EndPoint; the cast
            // throws otherwise.
            EndPoint cPoint = (EndPoint)((ISegmentPoint)curvePoint).Evaluation;
            // A dragged point that is neither end of the alternate curve produces nothing.
            if (alternateCurve != null && cPoint.Point != alternateCurve.StartPoint && cPoint.Point != alternateCurve.EndPoint)
                return result;

            bool filletStart;
            List<ICurveRelationship> filletCurveRelationships = new List<ICurveRelationship>();
            using (new SetBackupCollection<ISketchCurve>(context.IgnoreList))
            {
                context.IgnoreList.Clear();
                // True when any tangent relationship of this line starts at the dragged endpoint.
                // Both lookups run with IgnoreList cleared, so tangencies to curves already
                // handled still count.
                filletStart = context.GetTangentRelationships(curvePoint.Parent, r => r.FirstCurveEvaluation.EqualPosition(cPoint)).Count > 0;
                filletCurveRelationships.AddRange(context.GetTangentRelationships(curvePoint.Parent, r => r.FirstCurveEvaluation.EqualPosition(cPoint.OtherEndPoint)));
            }
            if (filletStart)
                return UpdateTangentLineOrCircle(curve, context);

            ICollection<Point3D> skipVertices;
            if (filletCurveRelationships.Count > 0)
            {
                // Only the first tangent relationship at the other end is used; it links this line
                // to a fillet-like curve (SecondCurve).
                ICurveRelationship filletCurve = filletCurveRelationships.First();
                ICurveRelationship start, end;
                // The two tangent sides of that fillet curve are found; the side that is not this
                // line is the curve whose intersection with this line can fix the new end.
                GetFilletSideCurves(filletCurve.SecondCurve, context, out start, out end);
                ICurveRelationship intCurve = null;
                if (start != null && start.SecondCurve == curve)
                    intCurve = end;
                else if (end != null && end.SecondCurve == curve)
                    intCurve = start;
                Point3D? intPoint = null;
                if (intCurve != null)
                {
                    double intDist = 0;
                    // Keeps the intersection nearest to the fillet tangent point; CompareLength
                    // returning 1 means the stored distance is the larger one. For example,
                    // intersections 4 and 2.5 away leave the 2.5 point.
                    foreach (var p in TrimHelper.IntersectCurves(curve.TrimmedCurve.Curve, intCurve.SecondCurve.TrimmedCurve.Curve))
                    {
                        double dist = (p.Point - filletCurve.FirstCurvePoint.Point).Magnitude;
                        if (intPoint == null || Accuracy.CompareLength(intDist, dist) == 1)
                        {
                            intDist = dist;
                            intPoint = p.Point;
                        }
                    }
                }
                if (intPoint != null)
                    result.Add(new RetrimEndPoint(cPoint, intPoint, curve, dragPoint));
                else
                {
                    // Added once per curve point, only for circular fillets and when the context
                    // has a plane. The boundary uses the full untrimmed circle, the dragged
                    // point's current position on the line, and the plane's Z direction, and the
                    // lambda returns that same boundary object each time.
                    if (!context.DragBoundaryGetters.ContainsKey(curvePoint) && filletCurve.SecondCurve.TrimmedCurve.IsGeometry<ICircle>() && context.Plane != null)
                    {
                        ITrimmedCurve trimmedCurve = TrimmedCurve.Create(filletCurve.SecondCurve.TrimmedCurve.Curve);
                        DragBoundary boundary = new DragBoundary(curvePoint.EvaluateForCurve(curve.TrimmedCurve).Point, trimmedCurve, false, context.Plane.DirZ);
                        context.DragBoundaryGetters.Add(curvePoint, () => boundary);
                    }
                    result.Add(new DragLineOtherEndTangent(filletCurve, curvePoint, dragPoint));
                }
                // Only the dragged point is skipped, so the end at the fillet still takes part in
                // MoveOnCurveVertices.
                skipVertices = CollectionHelper.Create(curvePoint.Point);
            }
            else
            {
                // Without a tangency the target stays null unless there is an alternate curve. In
                // that case it is the alternate curve's opposite end: dragging the start gives the
                // alternate curve's end point.
                Point3D? intPoint = null;
                if (alternateCurve != null)
                    intPoint = new EndPoint(alternateCurve, !cPoint.IsStart).Point;
                result.Add(new RetrimEndPoint(cPoint, intPoint, curve, dragPoint));
                // Both ends are skipped here because the retrim alone settles the line's
                // endpoints.
                skipVertices = CollectionHelper.Create(curvePoint.Point, cPoint.OtherEndPoint.Point);
            }
            // A null transform means tangent-neighbour branches only try UpdateTangentLineOrCircle
            // and never fall back to DragCurve.
            result.AddBranches(UpdateTangentCurves(context, curve, null, EmptyCollection<Point3D>.Default));
            result.AddBranch(() => MoveOnCurveVertices(curve, context, skipVertices));
            return result;
        }

        /// <summary>
        /// Main vertex drag. It gathers every curve point tied to the dragged point through
        /// relationships, rescales each curve that is tangent there once, and wraps the drag point
        /// in a VertexLocation when tangent curves constrain it. It then issues an operation for
        /// each neighbour point according to its geometry and evaluation kind. The point's location
        /// is recorded in IgnoreVertices at the end, so a later branch reaching the same location
        /// returns empty.
        /// </summary>
        public static DragHelperResult DragVertex(ICurvePoint curvePoint, IDraggedCurveEvaluator<Point3D> dragPoint, SketchDragContext context)
        {
            var result = new DragHelperResult();

            // IgnoreVertices is matched by location, so two different curve points at the same
            // position count as one vertex.
            if (context.IgnoreVertices.Contains(curvePoint.Point))
                return result;

            List<ISketchCurve> connections = new List<ISketchCurve>(context.GetSketchCurveConnections(curvePoint));
            // The dragged point's own curve is included, so it is ignored with the other
            // connections while tangent curves are rescaled below.
            connections.Add(curvePoint.Parent);

            ICollection<ICurveRelationship> relationships = context.GetRelationships(curvePoint);
            // A set, so a point named by several relationships is handled once; the dragged point
            // itself is always included.
            Set<ICurvePoint> extraCurvePoints = new Set<ICurvePoint>();
            foreach (var relationship in relationships)
            {
                if (relationship.FirstCurvePoint != null)
                    extraCurvePoints.Add(relationship.FirstCurvePoint);
                if (relationship.SecondCurvePoint != null)
                    extraCurvePoints.Add(relationship.SecondCurvePoint);
            }
            extraCurvePoints.Add(curvePoint);

            // Unify curves that are connected tangentially to the point.  The sketch editor will automatically
            // initiate the drag operation on all of them, but we only want to do it once!  Similarly, we don't 
            // want to rely on the points on each curve to be exactly tangent, they may only appear so due to graphics noise.

            IEnumerable<KeyValuePair<Direction, ICollection<ICurveRelationship>>> tangentToLines = relationships.Where(r => !r.FirstCurve.IsGeometry<ILine>() || !r.SecondCurve.IsGeometry<ILine>() ? r.IsTangent : false).Group(r => r.FirstCurveEvaluation.Tangent);
            // Maps each tangent curve to the dragged vertex's parameter on it; VertexLocation uses
            // these to place the point.
            Dictionary<ISketchCurve, double> tangentParams = new Dictionary<ISketchCurve, double>();
            foreach (var curveCollection in tangentToLines)
            {
                // Non-line curves of this tangent group with their evaluations; a curve named in
                // several relationships keeps the last evaluation. Lines only contribute
                // parameters.
                Dictionary<ISketchCurve, ITrimmedCurveEvaluation> result2 = new Dictionary<ISketchCurve, ITrimmedCurveEvaluation>();
                foreach (var e in curveCollection.Value)
                {
                    if (!e.FirstCurve.TrimmedCurve.IsGeometry<ILine>())
                        result2[e.FirstCurve] = e.FirstCurveEvaluation;
                    else
                        tangentParams[e.FirstCurve] = e.FirstCurveEvaluation.Param;
                    if (!e.SecondCurve.TrimmedCurve.IsGeometry<ILine>())
                        result2[e.SecondCurve] = e.SecondCurveEvaluation;
                    else
                        tangentParams[e.SecondCurve] = e.SecondCurveEvaluation.Param;
                }
                foreach (var e in result2)
                {
                    if (context.IgnoreList.Contains(e.Key))
                        continue;
                    tangentParams[e.Key] = e.Value.Param;
                    // While a tangent curve is rescaled, every other connected curve is ignored,
                    // so the MapOperation behind RescaleCurve acts on that curve alone; the
                    // connections are removed from IgnoreList right after.
                    context.IgnoreList.AddRange(connections);
                    context.IgnoreList.Remove(e.Key);
                    result.Add(RescaleCurve(e.Key, dragPoint, context));   // we can only use RescaleCurve() for VertexLocation
                    context.IgnoreList.RemoveRange(connections);
                }
                // Once a group is done, all its non-line curves are ignored, so later groups and
                // the neighbour loop below skip them.
                context.IgnoreList.AddRange(result2.Keys);
            }
            IDraggedCurveEvaluator<Point3D> newDragPoint;
            // A VertexLocation is built when any tangent parameter was found or the incoming point
            // already is one, so tangent constraints carry through nested vertex drags.
            if (tangentParams.Count > 0 || dragPoint is VertexLocation)
                newDragPoint = new VertexLocation(tangentParams, dragPoint);
            else
                newDragPoint = dragPoint;

            // Process all the connected curve points

            foreach (ICurvePoint ep in extraCurvePoints)
            {
                if (context.IgnoreList.Contains(ep.Parent))
                    continue;
                ISketchCurve neighbour = ep.Parent;

                bool dependsOnNeighbor = false;
                // When the location depends on this neighbour, the neighbour point is skipped if
                // it is the only dependency; with several dependencies it goes on, but
                // ellipse-style rescaling below is skipped.
                if (newDragPoint is VertexLocation)
                {
                    VertexLocation neighborDragPoint = (VertexLocation)newDragPoint;
                    if (neighborDragPoint.DependsOnCurves.Contains(neighbour))
                    {
                        dependsOnNeighbor = true;
                        if (neighborDragPoint.DependsOnCurves.Length == 1)
                            continue;
                    }
                }

                // Helix neighbours get no operation.
                ISpline spline = neighbour.TrimmedCurve.GetGeometry<ISpline>();
                if (neighbour.TrimmedCurve.GetGeometry<IHelix>() == null)
                {
                    if (spline != null)
                    {
                        SplinePoint dragSplinePoint;
                        // An endpoint of a spline maps to knot 0 or the last knot (KnotCount - 1);
                        // any other evaluation on a spline must already be a SplinePoint, or the
                        // cast throws.
                        EndPoint endPoint = ep.Evaluation as EndPoint;
                        if (endPoint != null)
                            dragSplinePoint = endPoint.IsStart ? new SplinePoint(neighbour.TrimmedCurve, 0) : new SplinePoint(neighbour.TrimmedCurve, spline.KnotCount - 1);
                        else
                            dragSplinePoint = (SplinePoint)ep.Evaluation;
                        result.Add(new DragSplinePoint(dragSplinePoint, neighbour, newDragPoint));
                        Point3D pointLocation = ep.Point; // local variable so it's not closed over 
                        // Vertices lying on the originally dragged curve are moved again, except
                        // the location just handled.
                        result.AddBranch(() => MoveOnCurveVertices(curvePoint.Parent, context, CollectionHelper.Create(pointLocation)));
                    }
                    else if (ep.Evaluation is OriginPoint)
                        result.Add(DragCurve(neighbour, new DistanceEvaluator(new CurvePointLocation(ep), newDragPoint), context));
                    else if (ep.Evaluation is CardinalPoint)
                        result.Add(new DragCardinalPoint((CardinalPoint)ep.Evaluation, neighbour, newDragPoint));
                    else if (ep.Evaluation is EndPoint)
                    {
                        // Periodic curves and splines are retrimmed at this end. Of the remaining
                        // open curves only lines are handled, through DragLineVertex; other open
                        // curves get nothing.
                        EndPoint endPoint = (EndPoint)ep.Evaluation;
                        if (neighbour.TrimmedCurve.Parameterization.Type == ParamType.Periodic || neighbour.TrimmedCurve.IsGeometry<ISpline>())
                        {
                            // Frame-based curves other than polygons are also rescaled to follow
                            // the point, unless the location depends on this neighbour.
                            if (!dependsOnNeighbor && neighbour.TrimmedCurve.IsGeometry<IHasFrameGeometry>() && !neighbour.TrimmedCurve.IsGeometry<IPolygon>())
                                // Ellipses can support radiusx/radiusy:
                                // Get rid of any pre-existing dragging operations which would override these settings!
                                // Only other currently supported curves which may additionally appear here are circles (container edge)
                                // and polygons (not containers, but containers containing polygons, such as cardinal handles in 3rd party SW integrations)
                                result.Add(RescaleCurve(neighbour, newDragPoint, context));
                            result.Add(new RetrimEndPoint(endPoint, neighbour, newDragPoint));
                            // Non-spline curves are marked handled after the retrim; splines stay
                            // open to later operations.
                            if (!neighbour.TrimmedCurve.IsGeometry<ISpline>())
                                context.IgnoreList.Add(neighbour);
                        }
                        else if (neighbour.TrimmedCurve.IsGeometry<ILine>())
                            result.Add(DragLineVertex(ep, newDragPoint, context));
                    }
                }
            }

            // Recorded last, so the neighbour operations above could still reach this location
            // while they were being built.
            context.IgnoreVertices.Add(curvePoint.Point);
            return result;
        }

        /// <summary>
        /// Single-curve form: uses all tangent relationships of the curve.
        /// </summary>
        private static IEnumerable<DragHelperEntryPoint> UpdateTangentCurves(SketchDragContext context, ISketchCurve curve, IDraggedCurveEvaluator<IGeometryMapping> transform, ICollection<Point3D> skipVertices)
        {
            return UpdateTangentCurves(context, new List<ISketchCurve>() { curve }, context.GetTangentRelationships(curve), transform, skipVertices);
        }

        /// <summary>
        /// Queues one deferred branch for each tangent relationship whose first curve is being
        /// dragged, unless the tangent point is in skipVertices. Each branch first tries to refit
        /// the neighbour as a tangent line or circle.
        /// </summary>
        private static ICollection<DragHelperEntryPoint> UpdateTangentCurves(SketchDragContext context, IList<ISketchCurve> draggedCurves, IEnumerable<ICurveRelationship> relationships, IDraggedCurveEvaluator<IGeometryMapping> transform, ICollection<Point3D> skipVertices)
        {
            List<DragHelperEntryPoint> result = new List<DragHelperEntryPoint>();
            foreach (ICurveRelationship relationship in relationships)
            {
                if (relationship.IsTangent && draggedCurves.Contains(relationship.FirstCurve))
                {
                    ISketchCurve tanNeighbor = relationship.SecondCurve;
                    // Matched by exact location of the tangent point on the dragged curve.
                    if (!skipVertices.Contains(relationship.FirstCurveEvaluation.Point))
                        result.Add(() =>
                        {
                            DragHelperResult res = UpdateTangentLineOrCircle(tanNeighbor, context);
                            // When the neighbour cannot be refitted and a transform was given, the
                            // neighbour is moved with the same transform, with the dragged curves
                            // put in IgnoreList during that call.
                            if (res.DraggingOperations.Count == 0 && transform != null)
                            {
                                bool[] draggedCurveStates = new bool[draggedCurves.Count];
                                for (int i = 0; i < draggedCurves.Count; i++)
                                {
                                    draggedCurveStates[i] = context.IgnoreList.Contains(draggedCurves[i]);
                                    context.IgnoreList.Add(draggedCurves[i]);
                                }
                                res = DragCurve(tanNeighbor, transform, context);
                                for (int i = 0; i < draggedCurveStates.Length; i++)
                                    if (draggedCurveStates[i])
                                        context.IgnoreList.Remove(draggedCurves[i]);
                            }
                            return res;
                        });
                }
            }
            return result;
        }



        /// <summary>
        /// Moves a curve and everything tied to it by a mapping; the per-curve operation is a
        /// MapCurveOperation.
        /// </summary>
        public static DragHelperResult DragCurve(ISketchCurve curve, IDraggedCurveEvaluator<IGeometryMapping> transform, SketchDragContext context)
        {
            return MapOperation(curve, GetDragOperation, transform, context);
        }

        /// <summary>
        /// Rescales a curve so it follows a drag point; GetRescaleOperation picks the operation,
        /// and unsupported geometry yields no operation.
        /// </summary>
        public static DragHelperResult RescaleCurve(ISketchCurve curve, IDraggedCurveEvaluator<Point3D> dragPoint, SketchDragContext context)
        {
            return MapOperation(curve, GetRescaleOperation, dragPoint, context);
        }

        /// <summary>
        /// Only radius[0] is read. Without connectivity the curve gets its operation directly: no
        /// coincident merge, no IgnoreList change and no branches.
        /// </summary>
        public static DragHelperResult RescaleCurve(ISketchCurve curve, double[] newRadius, bool maintainConnectivity, SketchDragContext context)
        {
            if (maintainConnectivity)
                return MapOperation(curve, GetRescaleOperation, newRadius, context);
            DragHelperResult result = new DragHelperResult();
            ICollection<Point3D> skipVertices, tangentSkipVertices;
            result.Add(GetRescaleOperation(curve, curve.TrimmedCurve, EmptyCollection<ICurveRelationship>.Default, newRadius, out skipVertices, out tangentSkipVertices));
            return result;
        }

        /// <summary>
        /// Collection form; with connectivity, every curve goes through the multi-curve
        /// MapOperation, which skips curves made ignored by earlier ones in the same collection.
        /// </summary>
        public static DragHelperResult RescaleCurve(ICollection<ISketchCurve> curves, double[] newRadius, bool maintainConnectivity, SketchDragContext context)
        {
            if (maintainConnectivity)
                return MapOperation(curves, GetRescaleOperation, newRadius, context);
            DragHelperResult result = new DragHelperResult();
            foreach (ISketchCurve curve in curves)
            {
                ICollection<Point3D> skipVertices, tangentSkipVertices;
                result.Add(GetRescaleOperation(curve, curve.TrimmedCurve, EmptyCollection<ICurveRelationship>.Default, newRadius, out skipVertices, out tangentSkipVertices));
            }
            return result;
        }

        /// <summary>
        /// Swaps each curve for its given trimmed curve; with connectivity each swap spreads to
        /// coincident, tangent and attached curves like a drag.
        /// </summary>
        public static DragHelperResult ReplaceCurves(IEnumerable<KeyValuePair<ISketchCurve, ITrimmedCurve>> replacements, bool maintainConnectivity, SketchDragContext context)
        {
            DragHelperResult result = new DragHelperResult();
            var op = new OperationGetter<ITrimmedCurve>(GetReplaceOperation);
            foreach (KeyValuePair<ISketchCurve, ITrimmedCurve> kvp in replacements)
            {
                if (!maintainConnectivity)
                {
                    ICollection<Point3D> skipVertices, tangentSkipVertices;
                    result.Add(op(kvp.Key, kvp.Key.TrimmedCurve, EmptyCollection<ICurveRelationship>.Default, kvp.Value, out skipVertices, out tangentSkipVertices));
                }
                else
                    result.Add(MapOperation(kvp.Key, op, kvp.Value, context));
            }
            return result;
        }

        /// <summary>
        /// Applies one operation to several curves and, when the value is a mapping evaluator,
        /// drags the given curve points too. Without connectivity each curve gets only its own
        /// operation.
        /// </summary>
        public static DragHelperResult DragMultipleCurvesAndPoints<T>(ICollection<ISketchCurve> sketchCurves, ICollection<ICurvePoint> curvePoints, bool maintainConnectivity, bool mirror, OperationGetter<T> operation, T value, Vector initialOffset, SketchDragContext dragContext)
        {
            DragHelperResult result = new DragHelperResult();
            // Non-null only when T is a mapping evaluator; curve points are processed only in that
            // case.
            IDraggedCurveEvaluator<IGeometryMapping> mapEvaluator = value as IDraggedCurveEvaluator<IGeometryMapping>;
            foreach (ISketchCurve sketchCurve in sketchCurves)
            {
                if (!maintainConnectivity)
                {
                    ICollection<Point3D> skipVertices, tangentSkipVertices;
                    result.Add(operation(sketchCurve, sketchCurve.TrimmedCurve, EmptyCollection<ICurveRelationship>.Default, value, out skipVertices, out tangentSkipVertices));
                }
                else
                {
                    result.Add(MapOperation(sketchCurve, operation, value, dragContext));
                    IGeometryMapping map;
                    // The mapping is evaluated with an empty replacement dictionary; when it
                    // yields a Matrix, the context records translation boundaries for the curve.
                    if (mapEvaluator != null && mapEvaluator.TryGetValue(new Dictionary<ISketchCurve, ITrimmedCurve>(), out map) && map is Matrix)
                        dragContext.SetCurveTranslationBoundaries(sketchCurve);
                }
            }
            if (mapEvaluator != null)
            {
                foreach (ICurvePoint curvePoint in curvePoints)
                {
                    if (curvePoint.IsDeleted)
                        continue;
                    // When mirroring, a point on a line has its whole line given the operation
                    // instead of a vertex drag.
                    if (mirror && curvePoint.Parent.IsGeometry<ILine>())
                    {
                        ISketchCurve neighbour = curvePoint.Parent;
                        ICollection<Point3D> skipVertices, tangentSkipVertices;
                        result.Add(operation(neighbour, neighbour.TrimmedCurve, EmptyCollection<ICurveRelationship>.Default, value, out skipVertices, out tangentSkipVertices));
                    }
                    else
                    {
                        // The target is the point plus the initial offset, then passed through the
                        // mapping by MapPointEvaluator.
                        IDraggedCurveEvaluator<Point3D> translatedDragLocation = new ConstantEvaluator<Point3D>(curvePoint.Point + (Vector)initialOffset);
                        if (!maintainConnectivity)
                        {
                            // Without connectivity every curve except the point's own is ignored,
                            // so the vertex drag cannot spread to neighbours.
                            dragContext.IgnoreList.AddRange(dragContext.AllCurves);
                            dragContext.IgnoreList.Remove(curvePoint.Parent);
                        }
                        try
                        {
                            result.Add(DragVertex(curvePoint, new MapPointEvaluator(translatedDragLocation, mapEvaluator), dragContext));
                        }
                        catch
                        {
                            // If any vertex drag throws, the exception is passed on to the caller.
                            throw;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The trimmed curve and relationships are not used; the operation is the same for any
        /// geometry, and no skip points are reported.
        /// </summary>
        public static ICurveDraggingOperation GetDragOperation(ISketchCurve curve, ITrimmedCurve trimmedCurve, IEnumerable<ICurveRelationship> relationships, IDraggedCurveEvaluator<IGeometryMapping> transform, out ICollection<Point3D> tangentSkipPoints, out ICollection<Point3D> skipPoints)
        {
            tangentSkipPoints = EmptyCollection<Point3D>.Default;
            skipPoints = EmptyCollection<Point3D>.Default;
            return new MapCurveOperation(curve, transform);
        }

        /// <summary>
        /// Same shape as GetDragOperation, but sets the curve to the replacement outright.
        /// </summary>
        public static ICurveDraggingOperation GetReplaceOperation(ISketchCurve curve, ITrimmedCurve trimmedCurve, IEnumerable<ICurveRelationship> relationships, ITrimmedCurve replacement, out ICollection<Point3D> tangentSkipPoints, out ICollection<Point3D> skipPoints)
        {
            tangentSkipPoints = EmptyCollection<Point3D>.Default;
            skipPoints = EmptyCollection<Point3D>.Default;
            return new SetCurveOperation(curve, replacement);
        }

        /// <summary>
        /// Core of curve dragging. It merges the curve with its coincident curves, asks
        /// operationGetter for one operation on the merged geometry, marks them all handled, and
        /// queues tangent-neighbour branches and on-curve vertex moves. A curve already ignored, or
        /// a null operation, gives an empty result.
        /// </summary>
        private static DragHelperResult MapOperation<T>(ISketchCurve curve, OperationGetter<T> operationGetter, T inputValue, SketchDragContext context)
        {
            DragHelperResult result = new DragHelperResult();
            if (context.IgnoreList.Contains(curve))
                return result;
            IList<ISketchCurve> coincidence;
            ICollection<ICurveRelationship> relationships;
            ITrimmedCurve alternateCurve;
            context.GetCoincidentCurvesAndRelationships(curve, out coincidence, out relationships, out alternateCurve);
            bool oneCurve = false;
            ITrimmedCurve trimmedCurve = null;
            if (coincidence.Count > 1)
            {
                // if any of the coincident curves are topological we need the coincident ones
                List<ITrimmedCurve> list = new List<ITrimmedCurve>();
                // The alternate curve (section case) goes first; section curves are then skipped
                // until the first non-section curve, after which all follow. For example,
                // alternate X with [section A, section B, C, section D] gives [X, C, D].
                if (alternateCurve != null)
                    list.Add(alternateCurve);
                for (int i = 0; i < coincidence.Count; i++)
                {
                    if (alternateCurve != null)
                    {
                        // If we're dragging a section curve, we stop at the first sketch curve
                        if (coincidence[i] is ISectionCurve)
                            continue;
                        alternateCurve = null;
                    }
                    list.Add(coincidence[i].TrimmedCurve);
                }
                // A single geometry is used as is, and the operation is added without a group
                // wrapper.
                if (list.Count == 1)
                {
                    oneCurve = true;
                    trimmedCurve = list[0];
                }
                else
                {
                    // Several geometries are merged into their common curve; if Create returns
                    // null, the curve's own trimmed curve is used but the operation is still
                    // grouped.
                    OverlappingCompositeCurve old = OverlappingCompositeCurve.Create(list);
                    if (old != null)
                        trimmedCurve = old.CommonCurve;
                }
            }
            if (trimmedCurve == null)
                trimmedCurve = curve.TrimmedCurve;
            ICollection<Point3D> tangentSkipPoints;
            ICollection<Point3D> skipPoints;
            ICurveDraggingOperation op = operationGetter(curve, trimmedCurve, relationships, inputValue, out tangentSkipPoints, out skipPoints);

            if (op != null)
            {
                if (oneCurve)
                    result.Add(op);
                else
                    result.Add(OverlappingGroupOperation.Create(op, coincidence));
            }
            else
                return result;
            // All coincident curves are marked handled before the branches run; the branches get a
            // null transform and the getter's tangentSkipPoints.
            context.IgnoreList.AddRange(coincidence);
            result.AddBranches(UpdateTangentCurves(context, coincidence, relationships, null, tangentSkipPoints));
            result.AddBranch(() => MoveOnCurveVertices(curve, context, skipPoints));
            return result;
        }

        /// <summary>
        /// Multi-curve form of the same steps. A curve already ignored, or one whose operation is
        /// null, is skipped and the loop goes on. IgnoreList grows after each curve, so later
        /// curves coincident with earlier ones are skipped.
        /// </summary>
        private static DragHelperResult MapOperation<T>(IEnumerable<ISketchCurve> sketchCurves, OperationGetter<T> operationGetter, T inputValue, SketchDragContext context)
        {
            DragHelperResult result = new DragHelperResult();
            foreach (ISketchCurve curve in sketchCurves)
            {
                if (context.IgnoreList.Contains(curve))
                    continue;
                IList<ISketchCurve> coincidence;
                ICollection<ICurveRelationship> relationships;
                ITrimmedCurve alternateCurve;
                context.GetCoincidentCurvesAndRelationships(curve, out coincidence, out relationships, out alternateCurve);
                bool oneCurve = false;
                ITrimmedCurve trimmedCurve = null;
                if (coincidence.Count > 1)
                {
                    // if any of the coincident curves are topological we need the coincident ones
                    List<ITrimmedCurve> list = new List<ITrimmedCurve>();
                    if (alternateCurve != null)
                        list.Add(alternateCurve);
                    for (int i = 0; i < coincidence.Count; i++)
                    {
                        if (alternateCurve != null)
                        {
                            // If we're dragging a section curve, we stop at the first sketch curve
                            if (coincidence[i] is ISectionCurve)
                                continue;
                            alternateCurve = null;
                        }
                        list.Add(coincidence[i].TrimmedCurve);
                    }
                    if (list.Count == 1)
                    {
                        oneCurve = true;
                        trimmedCurve = list[0];
                    }
                    else
                    {
                        OverlappingCompositeCurve old = OverlappingCompositeCurve.Create(list);
                        if (old != null)
                            trimmedCurve = old.CommonCurve;
                    }
                }
                if (trimmedCurve == null)
                    trimmedCurve = curve.TrimmedCurve;
                ICollection<Point3D> tangentSkipPoints;
                ICollection<Point3D> skipPoints;
                ICurveDraggingOperation op = operationGetter(curve, trimmedCurve, relationships, inputValue, out tangentSkipPoints, out skipPoints);

                if (op != null)
                {
                    if (oneCurve)
                        result.Add(op);
                    else
                        result.Add(OverlappingGroupOperation.Create(op, coincidence));
                    context.IgnoreList.AddRange(coincidence);
                    result.AddBranches(UpdateTangentCurves(context, coincidence, relationships, null, tangentSkipPoints));
                    result.AddBranch(() => MoveOnCurveVertices(curve, context, skipPoints));
                }
            }
            return result;
        }

        /// <summary>
        /// Picks the rescale operation for a drag point. Ellipses and polygons get
        /// SimpleRescaleCurve. A circle tangent at both ends gets DragFillet. A circle with exactly
        /// one tangent or out-of-plane relationship whose point lies on the circle gets
        /// DragTangentArc. Other circles get SimpleRescaleCurve, and any other geometry gets null.
        /// </summary>
        public static ICurveDraggingOperation GetRescaleOperation(ISketchCurve curve, ITrimmedCurve trimmedCurve, IEnumerable<ICurveRelationship> relationships, IDraggedCurveEvaluator<Point3D> dragPoint, out ICollection<Point3D> tangentSkipPoints, out ICollection<Point3D> skipPoints)
        {
            tangentSkipPoints = EmptyCollection<Point3D>.Default;
            skipPoints = EmptyCollection<Point3D>.Default;
            if (trimmedCurve.IsGeometry<IEllipse>() || trimmedCurve.IsGeometry<IPolygon>())
                return new SimpleRescaleCurve(curve, dragPoint);
            ICircle circle = trimmedCurve.GetGeometry<ICircle>();
            if (circle != null)
            {
                ICurveRelationship start, end;
                GetFilletSideCurves(trimmedCurve, relationships, out start, out end);
                // The arc's ends are tangent skip points, so tangent neighbours touching there are
                // not queued again after the arc changes.
                tangentSkipPoints = CollectionHelper.Create(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
                if (start != null && end != null)
                    return new DragFillet(curve, end, start, dragPoint);
                List<ICurveRelationship> others = new List<ICurveRelationship>(1);
                foreach (ICurveRelationship r in relationships)
                {
                    // Counts relationships that are tangent or whose other curve leaves the
                    // circle's plane; in-plane non-tangent ones do not restrict the arc.
                    if (r.IsTangent || !circle.Plane.ContainsCurve(r.SecondCurve.TrimmedCurve))
                        others.Add(r);
                }
                if (others.Count == 1 && others.First().FirstCurveEvaluation.IsOnCurve)
                {
                    // That relationship's point is skipped by MoveOnCurveVertices because the
                    // tangent-arc operation holds it.
                    skipPoints = CollectionHelper.Create(others.First().FirstCurveEvaluation.Point);
                    return new DragTangentArc(curve, others.First(), dragPoint);
                }
                else
                    return new SimpleRescaleCurve(curve, dragPoint);
            }
            return null;
        }


        /// <summary>
        /// Radius form of the same choice. A first radius that is not positive (as the length test
        /// judges it) gives null, so no operation is made; note the fillet case passes start before
        /// end here.
        /// </summary>
        private static ICurveDraggingOperation GetRescaleOperation(ISketchCurve curve, ITrimmedCurve trimmedCurve, IEnumerable<ICurveRelationship> relationships, double[] radius, out ICollection<Point3D> tangentSkipPoints, out ICollection<Point3D> skipPoints)
        {
            tangentSkipPoints = EmptyCollection<Point3D>.Default;
            skipPoints = EmptyCollection<Point3D>.Default;
            double length = radius[0];
            if (!Accuracy.LengthIsPositive(length))
                return null;
            if (trimmedCurve.IsGeometry<IEllipse>() || trimmedCurve.IsGeometry<IPolygon>())
                return new SimpleSetCurveRadiusOperation(length, curve);
            ICircle circle = trimmedCurve.GetGeometry<ICircle>();
            if (circle != null)
            {
                ICurveRelationship start, end;
                GetFilletSideCurves(trimmedCurve, relationships, out start, out end);
                tangentSkipPoints = CollectionHelper.Create(trimmedCurve.StartPoint, trimmedCurve.EndPoint);
                if (start != null && end != null)
                    return new SetFilletRadius(curve, start, end, length);
                List<ICurveRelationship> others = new List<ICurveRelationship>(1);
                foreach (ICurveRelationship r in relationships)
                {
                    if (r.IsTangent || !circle.Plane.ContainsCurve(r.SecondCurve.TrimmedCurve))
                        others.Add(r);
                }
                if (others.Count == 1 && others.First().FirstCurveEvaluation.IsOnCurve)
                {
                    skipPoints = CollectionHelper.Create(others.First().FirstCurveEvaluation.Point);
                    return new SetTangentArcRadius(curve, others.First(), length);
                }
                else
                    return new SimpleSetCurveRadiusOperation(length, curve);
            }
            return null;
        }



        /// <summary>
        /// Groups values by key in first-seen key order, comparing keys with Equals; lookup runs
        /// again for each key in the second pass. For example, values with keys a, b, a give (a,
        /// [v1, v3]) then (b, [v2]). The input is copied first, and groups are produced lazily.
        /// </summary>
        private static IEnumerable<KeyValuePair<TKey, ICollection<TValue>>> Group<TKey, TValue>(this IEnumerable<TValue> values, Converter<TValue, TKey> lookup)
        {
            List<TKey> keys = new List<TKey>();
            List<TValue> allValues = new List<TValue>(values);
            foreach (TValue value in allValues)
            {
                TKey key = lookup(value);
                if (!keys.Contains(key))
                    keys.Add(key);
            }
            foreach (TKey key in keys)
            {
                List<TValue> vals = new List<TValue>();
                foreach (TValue value in allValues)
                {
                    if (lookup(value).Equals(key))
                        vals.Add(value);
                }
                yield return new KeyValuePair<TKey, ICollection<TValue>>(key, vals);
            }
        }

        /// <summary>
        /// Removes matching items in place, and calls useItem on the ones kept. The index moves
        /// forward only past kept items, so removing list[i] does not skip the next item. For
        /// example, [1, 2, 2, 3] removing 2s gives [1, 3].
        /// </summary>
        private static void WalkRemoveItems<T>(this IList<T> list, Predicate<T> removeItem, Action<T> useItem)
        {
            for (int i = 0; i < list.Count;)
            {
                T item = list[i];
                if (removeItem != null && removeItem(item))
                    list.RemoveAt(i);
                else
                {
                    if (useItem != null)
                        useItem(item);
                    i++;
                }
            }
        }

        /// <summary>
        /// After a curve moves, finds points on other curves that are related to locations on it,
        /// and queues a vertex drag for each location. Locations in IgnoreVertices or skipVertices
        /// are dropped. For each remaining location a point is either held on this curve by
        /// parameter, or placed by a VertexLocation built from the neighbours that fix it. Each
        /// location queues at most one vertex drag.
        /// </summary>
        private static DragHelperResult MoveOnCurveVertices(ISketchCurve curve, SketchDragContext context, ICollection<Point3D> skipVertices)
        {
            List<ICurveRelationship> rels;
            using (new SetBackupCollection<ISketchCurve>(context.IgnoreList))
            {
                context.IgnoreList.Clear();
                // Only relationships whose other side is a curve point can yield a vertex to drag;
                // IgnoreList is cleared here so handled neighbours are included.
                rels = new List<ICurveRelationship>(context.GetRelationships(curve, r => r.SecondCurvePoint != null));
            }

            List<KeyValuePair<Point3D, ICollection<ICurveRelationship>>> groupByFirstEvalPoint =
                new List<KeyValuePair<Point3D, ICollection<ICurveRelationship>>>(rels.Group(r => r.FirstCurveEvaluation.Point));
            groupByFirstEvalPoint.WalkRemoveItems(p => context.IgnoreVertices.Contains(p.Key) || skipVertices.Contains(p.Key), null);

            List<DragHelperEntryPoint> entryPoints = new List<DragHelperEntryPoint>();
            foreach (var kvp in groupByFirstEvalPoint)
            {
                Dictionary<ISketchCurve, double> paramsOnNeighbors = new Dictionary<ISketchCurve, double>();
                List<ICurveRelationship> list = new List<ICurveRelationship>(kvp.Value);

                for (int i = 0; i < list.Count;)
                {
                    ICurveRelationship rel = list[i];
                    // Coincident relationships are dropped here; the on-curve test below applies
                    // only to the others.
                    if (list[i].Coincident)
                        list.RemoveAt(i);
                    else
                    {
                        if (!context.IgnoreList.Contains(rel.SecondCurve) && rel.SecondCurveEvaluation is OriginPoint && curve.TrimmedCurve.ContainsPoint(kvp.Key))
                        // In this case, we have a point which is already moving which is on a line that is moving.
                        // And it's a dimensional relationship.  We don't check whether that dimension is coincidence.
                        // In this case, we can and should keep the point on the line.
                        {
                            // A NaN parameter means the location cannot be given as a parameter on
                            // this curve, so the curve point itself is followed.
                            if (rel.FirstCurvePoint != null && double.IsNaN(rel.FirstCurveEvaluation.Param))
                                entryPoints.Add(GetDragVertexEntryPoint(rel.SecondCurvePoint, new CurvePointLocation(rel.FirstCurvePoint), context));
                            else
                                entryPoints.Add(GetDragVertexEntryPoint(rel.SecondCurvePoint, new ParameterLocation(rel.FirstCurveEvaluation.Param, curve), context));
                            // The on-curve case settles this location, so the loops below find
                            // nothing left.
                            list.Clear();
                            break;
                        }
                        i++;
                    }
                }
                // Relationships to handled curves, to points that are not endpoints or spline
                // points, or that are tangent, fix the location: their parameters feed the
                // VertexLocation and they are removed. What is left are endpoints of free curves
                // that should follow.
                for (int i = 0; i < list.Count;)
                {
                    ICurveRelationship rel = list[i];
                    if (context.IgnoreList.Contains(rel.SecondCurve)
                        || (!(rel.SecondCurveEvaluation is EndPoint) && !(rel.SecondCurveEvaluation is SplinePoint))
                        || rel.IsTangent)
                    {
                        paramsOnNeighbors[rel.SecondCurve] = rel.SecondCurveEvaluation.Param;
                        list.RemoveAt(i);
                    }
                    else
                        i++;
                }
                // Only the first remaining relationship makes an entry point; its own curve's
                // parameter is added too.
                foreach (ICurveRelationship rel in list)
                {
                    if (rel.FirstCurvePoint != null && double.IsNaN(rel.FirstCurveEvaluation.Param))
                    {
                        entryPoints.Add(GetDragVertexEntryPoint(rel.SecondCurvePoint, new CurvePointLocation(rel.FirstCurvePoint), context));
                        break;
                    }
                    paramsOnNeighbors[rel.FirstCurve] = rel.FirstCurveEvaluation.Param;
                    // The flag is true when more than one free endpoint remained at this location.
                    bool vertexLocation = list.Count > 1;
                    entryPoints.Add(GetDragVertexEntryPoint(rel.SecondCurvePoint, new VertexLocation(paramsOnNeighbors, vertexLocation), context));
                    break;
                }
            }

            DragHelperResult result = new DragHelperResult();
            result.AddBranches(entryPoints);
            return result;
        }

        /// <summary>
        /// Captures the point, location and context, so the drag runs only when the caller invokes
        /// the branch.
        /// </summary>
        private static DragHelperEntryPoint GetDragVertexEntryPoint(ICurvePoint curvePoint, IDraggedCurveEvaluator<Point3D> newLocation, SketchDragContext context)
        {
            return () => DragVertex(curvePoint, newLocation, context);
        }


        /// <summary>
        /// Finds which tangent relationships sit at the start and end of the curve. On an open
        /// curve, each tangency whose nearest evaluation is an end fills that side, and a later one
        /// overwrites an earlier one. On a periodic curve, tangencies are sorted by their projected
        /// parameter; the first is the start and the last is the end, and a single tangency fills
        /// only the start.
        /// </summary>
        private static void GetFilletSideCurves(ITrimmedCurve trimmedCurve, IEnumerable<ICurveRelationship> allRelationships, out ICurveRelationship startRelationship, out ICurveRelationship endRelationship)
        {
            startRelationship = null;
            endRelationship = null;
            if (!TrimmedCurve.IsPeriodic(trimmedCurve))
            {
                foreach (ICurveRelationship rel in allRelationships)
                {
                    if (rel.IsTangent)
                    {
                        EndPoint end = TrimmedCurveEvaluationHelper.GetBestEvaluation(trimmedCurve, rel.FirstCurveEvaluation.Point) as EndPoint;
                        if (end != null)
                        {
                            if (end.IsStart)
                                startRelationship = rel;
                            else
                                endRelationship = rel;
                        }
                    }
                }
            }
            else
            {
                // We have no endpoints, order the relationships relative to the circle start point
                List<ICurveRelationship> rels = new List<ICurveRelationship>(allRelationships.Where(r => r.IsTangent));
                if (rels.Count > 1)
                {
                    // Orders tangencies by the parameter of their point projected onto the curve,
                    // using the curve's own parameter comparison.
                    rels.Sort((a, b) =>
                    {
                        ICurveEvaluation c1 = trimmedCurve.ProjectPointToCurve(a.FirstCurveEvaluation.Point);
                        ICurveEvaluation c2 = trimmedCurve.ProjectPointToCurve(b.FirstCurveEvaluation.Point);
                        return trimmedCurve.Parameterization.CompareParameters(c1.Param, c2.Param);
                    });
                    startRelationship = rels[0];
                    endRelationship = rels.GetTail();
                }
                else if (rels.Count == 1)
                    startRelationship = rels[0];

            }
        }

        /// <summary>
        /// Called with a SketchDragContext, which is passed where a SketchRelationshipCache is
        /// expected; it reads only the curve's tangent relationships.
        /// </summary>
        private static void GetFilletSideCurves(ISketchCurve curve, SketchRelationshipCache context, out ICurveRelationship startRelationship, out ICurveRelationship endRelationship)
        {
            GetFilletSideCurves(curve.TrimmedCurve, context.GetTangentRelationships(curve), out startRelationship, out endRelationship);
        }


        /// <summary>
        /// One level down dragging.  This means that the operations to drag curve might have
        /// more operations to update referencing curves, and callbacks to compute where those operations
        /// might lead next.
        /// </summary>
        public struct DragHelperResult
        {
            LazyList<ICurveDraggingOperation> draggingOperations;
            LazyList<DragHelperEntryPoint> nextEntryPoints;

            /// <summary>
            /// Read-only views, so callers read operations and branches but add through the methods
            /// below.
            /// </summary>
            public ICollection<ICurveDraggingOperation> DraggingOperations { get { return draggingOperations.AsReadOnly(); } }
            public ICollection<DragHelperEntryPoint> NextEntryPoints { get { return nextEntryPoints.AsReadOnly(); } }

            public void Add(ICurveDraggingOperation operation)
            {
                draggingOperations.Add(operation);
            }

            public void AddBranch(DragHelperEntryPoint entryPoint)
            {
                nextEntryPoints.Add(entryPoint);
            }

            public void AddBranches(IEnumerable<DragHelperEntryPoint> entryPoints)
            {
                foreach (DragHelperEntryPoint e in entryPoints)
                    AddBranch(e);
            }

            /// <summary>
            /// Merges another result: its operations and branches are appended after the ones
            /// already here.
            /// </summary>
            public void Add(DragHelperResult result)
            {
                draggingOperations.AddRange(result.draggingOperations);
                nextEntryPoints.AddRange(result.nextEntryPoints);
            }

            /// <summary>
            /// True only when there are neither operations nor branches.
            /// </summary>
            public bool IsEmpty { get { return draggingOperations.Count == 0 && nextEntryPoints.Count == 0; } }
        }

        /// <summary>
        /// A delegate which when called turns a drag operation (which describes which curves are going to change)
        /// and computes one level down - what are possible entry points for the next drag operation.
        /// </summary>
        public delegate DragHelperResult DragHelperEntryPoint();

        /// <summary>
        /// Contract used by MapOperation and the bulk methods: return null when the curve is not
        /// supported. tangentSkipPoints then feed UpdateTangentCurves and skipPoints feed
        /// MoveOnCurveVertices. The input type parameter is contravariant.
        /// </summary>
        public delegate ICurveDraggingOperation OperationGetter<in T>(ISketchCurve curve, ITrimmedCurve trimmedCurve, IEnumerable<ICurveRelationship> relationships, T input, out ICollection<Point3D> tangentSkipPoints, out ICollection<Point3D> skipPoints);
    }
}
