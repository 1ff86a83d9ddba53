/*
 * Turns script selections into sketch curves or a line, and picks the plane to sketch on. The
 * selection helpers check counts and types and throw ArgumentException with a message naming the
 * parameter. SketchPlaneFromCurves samples each curve into polyline points and passes them to
 * SketchPlaneFromPoints. That method reuses the current sketch plane when it holds every point and
 * otherwise fits a least-squares plane, and either way it can switch the view to sketch mode on
 * that plane.
 */
namespace OblaLio.Api.V23.Scripting.Commands
{
    using OblaLio.Api.V23.Scripting;
    using OblaLio.Api.V23.Scripting.Helpers;
    using OblaLio.Api.V23.Unsupported;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.Geometry;
    using OblaLio.Scripting;
    using OblaLio.Sketch;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Geometry = OblaLio.Api.V23.Geometry;
    using ISelection = OblaLio.Api.V23.Scripting.Selection.ISelection;
    using SelectionMethods = OblaLio.Api.V23.Scripting.Selection.SelectionMethods;

    internal static class ScriptSketchHelper
    {
        /// <summary>
        /// Requires exactly one evaluated item, and that item must be a sketch curve; a null,
        /// empty, multi-item or non-curve selection all throw the same message.
        /// </summary>
        internal static ISketchCurve GetSketchCurveFromSelection(ISelection selection)
        {
            if (selection == null || SelectionMethods.GetEvaluations(selection).Count != 1)
            {
                throw new ArgumentException(@"Parameter ""selection"" must contain a single curve.");
            }
            var curve = SelectionMethods.GetEvaluations(selection).First() as ISketchCurve;
            if (curve == null)
            {
                throw new ArgumentException(@"Parameter ""selection"" must contain a single curve.");
            }
            return curve;
        }

        internal static ICollection<ISketchCurve> GetSketchCurvesFromSelection(ISelection selection)
        {
            // OfType yields an empty sequence rather than null, so a selection with no curves is
            // caught by the emptiness test.
            var filter = SelectionMethods.GetEvaluations(selection).OfType<ISketchCurve>();
            // Items that are not sketch curves are dropped without error, so a mix of curves and
            // other items passes as long as one curve is present.
            if (filter == null || !filter.Any())
            {
                throw new ArgumentException(@"Parameter ""selection"" must contain at least one curve.");
            }
            return filter.ToList();
        }

        /// <summary>
        /// A null selection returns null instead of throwing. Otherwise the method reads the raw
        /// items rather than the evaluations, needs exactly one, and requires that item's trimmed
        /// curve to be a line segment.
        /// </summary>
        internal static Tuple<ISketchCurve, LineSegment> GetLineFromSelection(ISelection connectLine)
        {
            if (connectLine == null)
            {
                return null;
            }

            if (connectLine.Items.Count != 1)
            {
                throw new ArgumentException(@"Parameter ""connectLine"" must be a selection containing a single line.");
            }
            var curve = DocObjectGeneral.Unwrap("curve", connectLine.Items.First()) as ISketchCurve;

            if (curve == null)
            {
                throw new ArgumentException(@"Parameter ""connectLine"" must be a selection containing a single line.");
            }
            var line = curve.TrimmedCurve as LineSegment;
            if (line == null)
            {
                throw new ArgumentException(@"Parameter ""connectLine"" must be a selection containing a single line.");
            }
            return new Tuple<ISketchCurve, LineSegment>(curve, line);
        }

        internal static Geometry.Plane SketchPlaneFromCurves(this ICollection<Geometry.ITrimmedCurve> curves, bool setView = true)
        {
            // Points from all curves go into one list in curve order, so the plane is judged on
            // the sampled shapes and not only on end points.
            return SketchPlaneFromPoints(curves.Aggregate(new List<Geometry.Point>(),
                                                                        (list, curve) =>
                                                                        {
                                                                            list.AddRange(curve.GetPolyline(Geometry.PolylineOptions.Default)); return list;
                                                                        })
                                                            , setView);
        }

        internal static Geometry.Plane SketchPlaneFromPoints(IEnumerable<Geometry.Point> points, bool setView = true)
        {
            var sketchPlane = ViewHelper.GetSketchPlane();

            // All is true for an empty sequence, so with a current sketch plane and no points that
            // plane is returned. The view is changed only when it is not already in sketch mode.
            if (sketchPlane != null && points.All(p => sketchPlane.ContainsPoint(p)))
            {
                if (setView && ViewHelper.GetViewMode() != InteractionMode.Sketch)
                {
                    ViewHelper.SetViewMode(InteractionMode.Sketch, sketchPlane, null);
                }
                return sketchPlane;
            }
            IPlane plane;
            double rmse;
            // The fit error is discarded; a null plane means no fit was found, and the method then
            // returns null without touching the view.
            LeastSquares.LeastSquaresPlane(Geometry.Point.Unwrap("point", points.ToList()), out plane, out rmse);
            if (plane == null)
            {
                return null;
            }
            sketchPlane = Geometry.Plane.Wrap(plane);
            if (setView)
            {
                // When setView is true, a fitted plane always triggers a view change, even if the
                // view is already in sketch mode, so sketching moves to the new plane.
                ViewHelper.SetViewMode(InteractionMode.Sketch, sketchPlane, null);
            }
            return sketchPlane;
        }
    }
}
