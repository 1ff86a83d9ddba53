/*
 * Turns script selections into sketch curves and chooses a plane to sketch on. The selection
 * getters check how many items there are and what type they are, and throw ArgumentException when
 * the check fails. The one exception is GetLineFromSelection, which returns null for a null
 * selection. SketchPlaneFromCurves flattens curves into polyline points and hands them to
 * SketchPlaneFromPoints. That method reuses the current sketch plane when it holds every point,
 * and otherwise fits a least-squares plane; setView decides whether the view switches to solid
 * mode on the chosen plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18.Scripting.Helpers;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Api.V18.Unsupported;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using Plane = OblaLio.Api.V18.Geometry.Plane;
using Point = OblaLio.Api.V18.Geometry.Point;
using InteractionMode = OblaLio.Api.V23.InteractionMode;

namespace OblaLio.Api.V18.Scripting.Commands
{
    internal static class ScriptSketchHelper
    {
        internal static ISketchCurve GetSketchCurveFromSelection(ISelection selection)
        {
            // A null selection, or any count other than one, is rejected here, so the First call
            // below always has exactly one evaluation to read.
            if (selection == null || selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException($"Parameter \"{nameof(selection)}\" must contain a single curve.");
            }
            else if (selection.GetEvaluations().First() is ISketchCurve curve)
            {
                return curve;
            }
            else
            {
                // Reached when the single evaluation is something other than a sketch curve, such
                // as a face or a point.
                throw new ArgumentException($"Parameter \"{nameof(selection)}\" must contain a single curve.");
            }
        }

        /// <summary>
        /// Evaluations that are not sketch curves are dropped rather than rejected: a selection of
        /// two curves and one face returns the two curves.
        /// </summary>
        internal static ICollection<ISketchCurve> GetSketchCurvesFromSelection(ISelection selection)
        {
            // OfType never yields null, so a selection with no curves is caught by the emptiness
            // test.
            var sketchCurves = selection.GetEvaluations().OfType<ISketchCurve>();
            // The query runs twice, once in Any and once in ToList, so the caller gets a
            // materialised list, not a lazy sequence.
            return (sketchCurves.Any() ? sketchCurves : throw new ArgumentException($"Parameter \"{nameof(selection)}\" must contain at least one curve.")).ToList();
        }

        /// <summary>
        /// Returns the selected sketch curve paired with its line geometry, or null when no
        /// selection is passed, so callers can treat the line as optional.
        /// </summary>
        internal static Tuple<ISketchCurve, LineSegment> GetLineFromSelection(ISelection connectLine)
        {
            if (connectLine == null)
            {
                return null;
            }
            else if (connectLine.Items.Count != 1 || DocObjectGeneral.Unwrap("curve", connectLine.Items.First()) is not ISketchCurve sketchCurve)
            {
                // Thrown when the selection holds more or fewer than one item, or when its only
                // item does not unwrap to a sketch curve.
                throw new ArgumentException($"Parameter \"{nameof(connectLine)}\" must be a selection containing a single line.");
            }
            else if (sketchCurve.TrimmedCurve is not LineSegment line)
            {
                // A single sketch curve whose trimmed geometry is an arc, circle or spline fails
                // here with the same message.
                throw new ArgumentException($"Parameter \"{nameof(connectLine)}\" must be a selection containing a single line.");
            }
            else
            {
                return new Tuple<ISketchCurve, LineSegment>(sketchCurve, line);
            }
        }

        internal static Plane SketchPlaneFromCurves(ICollection<OblaLio.Api.V18.Geometry.ITrimmedCurve> curves, bool setView = true)
        {
            // Aggregate gathers the polyline points of every curve into one list, so the plane is
            // judged against the whole set of curves.
            return SketchPlaneFromPoints(curves.Aggregate(new List<OblaLio.Api.V18.Geometry.Point>(), (list, curve) =>
            {
                // Sampling each curve as a polyline lets curved shapes, not just their endpoints,
                // take part in the containment test and the plane fit.
                list.AddRange(curve.GetPolyline(OblaLio.Api.V18.Geometry.PolylineOptions.Default));
                return list;
            }), setView);
        }

        internal static Plane SketchPlaneFromPoints(IEnumerable<Point> points, bool setView = true)
        {
            // May be null when no sketch plane is active, and then the fitted plane is used
            // instead.
            var sketchPlane = ViewHelper.GetSketchPlane();

            // Test if the current sketch plane contains the input points
            if (sketchPlane != null && points.All(p => sketchPlane.ContainsPoint(p)))
            {
                // The mode is switched only when it is not already solid; the fitted-plane path
                // below switches it without this check.
                if (setView && ViewHelper.GetViewMode() != InteractionMode.Solid)
                    ViewHelper.SetViewMode(InteractionMode.Solid, sketchPlane);

                return sketchPlane;
            }

            // Current sketch plane cannot contain the input points,
            // so create a new plane from the least squares fit of the points
            LeastSquares.LeastSquaresPlane(Point.Unwrap("point", points.ToList()), out IPlane plane, out var rms);

            // A failed fit leaves plane null, and that null is returned to the caller as is.
            if (plane == null)
            {
                return null;
            }

            // The fitted core plane is wrapped into the API plane type that callers and ViewHelper
            // take.
            sketchPlane = Plane.Wrap(plane);
            if (setView)
                ViewHelper.SetViewMode(InteractionMode.Solid, sketchPlane);

            return sketchPlane;
        }
    }
}
