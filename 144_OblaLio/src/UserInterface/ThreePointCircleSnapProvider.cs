/*
 * Supplies equal-radius snaps while a three-point circle is being drawn. Each Snap call briefly
 * moves the handler's last vertex to the cursor to read the circle that would result, then puts
 * the vertex back. It then compares that circle's radius with every circle in the active sketches.
 * Near matches can yield a snap on a circle of the candidate's radius, and exact matches also
 * yield a snap at the cursor. How the snap position is computed depends on which of the first two
 * points are tied to tangent curves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal class ThreePointCircleSnapProvider : ISnapProvider
    {
        readonly ThreePointCircleHandler handler;

        public ThreePointCircleSnapProvider(ThreePointCircleHandler handler)
        {
            this.handler = handler;
        }

        /// <summary>
        /// This is an iterator, so none of the body, including the temporary SetPoint calls, runs
        /// until the result is enumerated.
        /// </summary>
        public IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            // For a given radius, this checks that the start vertex, the second vertex and the
            // cursor are coplanar, builds a circle of that radius through the two vertices in that
            // plane, and returns the cursor projected onto it. It returns null when the points are
            // not planar or the factory returns no circle.
            Func<double, Point3D?> cursorCenter = delegate(double radius)
                                               {
                                                   // make sure 3 points are planar first
                                                   IPlane plane;
                                                   if (!TrimmedCurve.IsPlanarSet(Walk.Over(
                                                       TrimmedCurve.Create(
                                                           new PointGeometryCurve(handler.StartVertex)),
                                                       TrimmedCurve.Create(
                                                           new PointGeometryCurve(handler.Vertices[1])),
                                                       TrimmedCurve.Create(
                                                           new PointGeometryCurve(cursorPoint))),
                                                                         out plane))
                                                       return null;
                                                   ICircle cursor = CircleFactory.CreateTwoPointRadiusCircle(
                                                       handler.StartVertex, handler.Vertices[1], radius,
                                                       cursorPoint, plane.DirZ);
                                                   return cursor != null ? (Point3D?)cursor.ProjectPoint(cursorPoint).Point : null;
                                               };
            // This stays null unless one of the three cases below applies; in that case only the
            // exact-equality snap at the cursor can be yielded.
            Func<double, Point3D?> getCenter = null;

            // A non-null param point means that creation point is tied to a curve rather than
            // placed freely.
            ParamPoint ge1 = handler.GetAssociatedParamPoint((int) ThreePointCircleHandler.CreatePointType.Tangent1);
            ParamPoint ge2 = handler.GetAssociatedParamPoint((int) ThreePointCircleHandler.CreatePointType.Tangent2);
            ParamPoint third = handler.GetAssociatedParamPoint((int) ThreePointCircleHandler.CreatePointType.Third);

            // Snaps are offered only in the vertex-defining phase and later, never while the
            // origin or endpoint is being defined.
            if (handler.CurrentState == ThreePointCircleHandler.State.DefineOrigin ||
                handler.CurrentState == ThreePointCircleHandler.State.DefineEndpoint)
                yield break;

            // creating first circle
            if (handler.CurrentState == ThreePointCircleHandler.State.DefineVertices)
            {
                // find radius snaps
                if (third == null)
                {
                    // When both first points are free, snap positions come from the plain
                    // two-point-plus-radius circle.
                    if (ge1 == null && ge2 == null) // both cursor
                    {
                        getCenter = cursorCenter;
                    }
                    else if (ge1 != null && handler.TangentIndicators[0] != null && ge2 == null) // tangent1 snap
                    {
                        // This copies the first tangent param point, built from the tangent
                        // indicator's origin, so the tangent circle is solved at the indicated
                        // location.
                        ParamPoint tangent1 = ge1.Clone(handler.TangentIndicators[0].Origin);

                        IPlane plane;
                        // The tangent curve and the second vertex must share a plane, otherwise
                        // getCenter stays null.
                        if (TrimmedCurve.IsPlanarSet(Walk.Over(tangent1.TrimmedCurveOwner,
                                                               TrimmedCurve.Create(
                                                                   new PointGeometryCurve(handler.Vertices[1]))),
                                                     out plane))
                        {
                            // Solves a circle of the given radius that is tangent to the first
                            // curve and passes through the second vertex, then returns the cursor
                            // projected onto that circle.
                            getCenter = delegate(double radius)
                                        {
                                            ITrimmedCurve newCurve;
                                            return FilletHelper.ThreePointCircle(plane, tangent1,
                                                                                 handler.Vertices[1], radius,
                                                                                 out newCurve)
                                                       ? (Point3D?)
                                                         newCurve.ProjectPointToCurve(cursorPoint).Point
                                                       : null;
                                        };
                        }
                    }
                    else if (ge2 != null && handler.TangentIndicators[1] != null && ge1 == null) // tangent2 snap
                    {
                        // This mirrors the tangent1 case: the circle is tangent to the second
                        // curve and passes through the start vertex.
                        ParamPoint tangent2 = ge2.Clone(handler.TangentIndicators[1].Origin);

                        IPlane plane;
                        if (TrimmedCurve.IsPlanarSet(Walk.Over(tangent2.TrimmedCurveOwner,
                                                               TrimmedCurve.Create(
                                                                   new PointGeometryCurve(handler.StartVertex))),
                                                     out plane))
                        {
                            getCenter = delegate(double radius)
                                        {
                                            ITrimmedCurve newCurve;
                                            return FilletHelper.ThreePointCircle(plane, tangent2,
                                                                                 handler.StartVertex, radius,
                                                                                 out newCurve)
                                                       ? (Point3D?)
                                                         newCurve.ProjectPointToCurve(cursorPoint).Point
                                                       : null;
                                        };
                        }
                    }
                    else if (ge1 != null && ge2 != null && handler.TangentIndicators[0] != null &&
                             handler.TangentIndicators[1] != null) // both tangent snap
                    {
                        // When both points are tangent, the snap circle is a fillet of the given
                        // radius between the two curves.
                        ParamPoint tangent1 = ge1.Clone(handler.TangentIndicators[0].Origin);
                        ParamPoint tangent2 = ge2.Clone(handler.TangentIndicators[1].Origin);

                        IPlane plane;
                        if (TrimmedCurve.IsPlanarSet(Walk.Over(tangent1.TrimmedCurveOwner,
                                                               tangent2.TrimmedCurveOwner),
                                                     out plane))
                        {
                            getCenter = delegate(double radius)
                                        {
                                            ITrimmedCurve newCurve;
                                            return FilletHelper.Fillet(plane, tangent1, tangent2, radius,
                                                                       out newCurve, false)
                                                       ? (Point3D?)
                                                         newCurve.ProjectPointToCurve(cursorPoint).Point
                                                       : null;
                                        };
                        }
                    }
                }
            }

            // The last vertex and its target are saved so the handler can be restored after the
            // cursor circle has been computed.
            Point3D last = handler.Vertices[handler.Vertices.Count - 1];
            SelectionPoint snapPoint = handler.SelectionPoints[handler.SelectionPoints.Count - 1];
            IEvaluation target = snapPoint.Target;

            // The target is passed back only while its nominal object is still alive; otherwise
            // the point is set without a target.
            if (NominalHelper.IsAlive(target))
                handler.SetPoint(handler.Vertices.Count - 1, cursorPoint, target);
            else
                handler.SetPoint(handler.Vertices.Count - 1, cursorPoint, null);

            // GetCurve now reflects the last vertex sitting at the cursor, which gives the radius
            // the user is currently dragging.
            ICircle cursorCircle = handler.GetCurve();

            // Restoring the saved vertex keeps the snap query from moving the handler's real
            // point.
            if (NominalHelper.IsAlive(target))
                handler.SetPoint(handler.Vertices.Count - 1, last, target);
            else
                handler.SetPoint(handler.Vertices.Count - 1, last, null);

            foreach (ISketchCurve sketchCurve in CurrentContext.CurvesInActiveSketches)
            {
                if (!sketchCurve.TrimmedCurve.IsGeometry<ICircle>())
                    continue;

                ICircle currentCurve = sketchCurve.TrimmedCurve.GetCurve<ICircle>();
                // A candidate is skipped when the radii differ by at least the hit distance. For
                // example, with a cursor radius of 10.2, a candidate of 10 and a hit distance of
                // 0.5, the difference 0.2 passes; with a hit distance of 0.1 the candidate is
                // skipped. A null cursorCircle makes every candidate skip.
                if (currentCurve == null ||
                    currentCurve.Origin == handler.StartVertex ||
                    cursorCircle == null ||
                    Math.Abs(cursorCircle.Radius - currentCurve.Radius) >= snapInfo.HitDistance)
                    continue;

                // When the radii already match within accuracy, a snap is yielded at the cursor
                // itself, and every circle of that radius not centred at the start vertex is
                // highlighted as equal.
                if (Accuracy.EqualLengths(cursorCircle.Radius, currentCurve.Radius))
                {
                    ICollection<ITrimmedCurve> equalCurves = CollectionHelper.ConvertAll(
                        CircleHandler.FindAllCircles(CurrentContext.CurvesInActiveSketches, handler.StartVertex,
                                                     currentCurve.Radius),
                        eval => ((ISketchCurve) eval).TrimmedCurve);

                    yield return new SimilarCurveSnapInstance(cursorPoint,
                                                              TrimmedCurve.Create(
                                                                  new PointGeometryCurve(
                                                                      cursorPoint)),
                                                              CurrentContext.CurrentLayer.Color, equalCurves, false,
                                                              OblaLio.Properties.Resources.SnapToEqualRadius,
                                                              Category);

                }

                // Both snaps can be yielded for the same candidate: the cursor snap above, and
                // this one at a position adjusted to the candidate's exact radius.
                if (getCenter == null)
                    continue;
                Point3D? center = getCenter.Invoke(currentCurve.Radius);
                if (!center.HasValue)
                    continue;

                // The equal-radius collection is rebuilt for each matching candidate.
                ICollection<ITrimmedCurve> curves =
                    CollectionHelper.ConvertAll(
                        CircleHandler.FindAllCircles(CurrentContext.CurvesInActiveSketches,
                                                     handler.StartVertex, currentCurve.Radius),
                        eval => ((ISketchCurve) eval).TrimmedCurve);

                yield return new SimilarCurveSnapInstance(center.Value,
                                                          TrimmedCurve.Create(
                                                              new PointGeometryCurve(center.Value)),
                                                          CurrentContext.CurrentLayer.Color, curves, false,
                                                          OblaLio.Properties.Resources.SnapToEqualRadius,
                                                          Category);
            }
        }

        /// <summary>
        /// The provider works from the handler's vertices and needs no curve.
        /// </summary>
        public bool NeedsCurve { get { return false; } }

        public SnapCategory Category { get { return SnapCategory.SnapCurveParallel; } }

        /// <summary>
        /// The provider keeps no state between Snap calls, so there is nothing to reset.
        /// </summary>
        public void Reset()
        {
        }

        public IInteractionContext CurrentContext
        {
            get { return handler.CurrentContext; }
        }
    }
}
