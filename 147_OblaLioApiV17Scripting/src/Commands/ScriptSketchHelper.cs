/*
 * Validates script selections of sketch curves and chooses a sketch plane for new curves. The
 * selection helpers unwrap evaluations or items and throw ArgumentException when the selection
 * does not hold the expected kind of curve. SketchPlaneFromCurves flattens the curves into
 * polyline points and passes them to SketchPlaneFromPoints. That method keeps the current sketch
 * plane if it contains every point, and otherwise fits a least-squares plane. In both cases it can
 * switch the view to sketch mode on the chosen plane.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Helpers;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using ITrimmedCurve = OblaLio.Api.V17.Geometry.ITrimmedCurve;
using Point = OblaLio.Api.V17.Geometry.Point;
using Plane = OblaLio.Api.V17.Geometry.Plane;
using PolylineOptions = OblaLio.Api.V17.Geometry.PolylineOptions;
using LineSegment = OblaLio.Geometry.LineSegment;

namespace OblaLio.Api.V17.Scripting.Commands
{
    internal static class ScriptSketchHelper
    {
        internal static ISketchCurve GetSketchCurveFromSelection(ISelection selection)
        {
            // Exactly one evaluation is required; a null, empty or multi-item selection gets the
            // same error.
            if (selection == null || selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            }
            ISketchCurve arc = selection.GetEvaluations().First() as ISketchCurve;
            if (arc == null)
            {
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            }
            return arc;
        }

        internal static ICollection<ISketchCurve> GetSketchCurvesFromSelection(ISelection selection)
        {
            // Evaluations that are not curves are dropped silently; only a selection with no
            // curves at all is rejected.
            IEnumerable<ISketchCurve> curves = selection.GetEvaluations().OfType<ISketchCurve>();
            if (curves == null || !curves.Any())
            {
                throw new ArgumentException("Parameter \"selection\" must contain at least one curve.");
            }
            return curves.ToList();
        }

        internal static Tuple<ISketchCurve, LineSegment> GetLineFromSelection(ISelection connectLine)
        {
            if (connectLine == null)
            {
                // A null selection means no connect line was given, so it yields null rather than
                // an error.
                return null;
            }
            if (connectLine.Items.Count != 1)
            {
                throw new ArgumentException("Parameter \"connectLine\" must be a selection containing a single line.");
            }
            ISketchCurve line = DocObjectGeneral.Unwrap("curve", connectLine.Items.First()) as ISketchCurve;
            if (line == null)
            {
                throw new ArgumentException("Parameter \"connectLine\" must be a selection containing a single line.");
            }
            // Only a straight segment qualifies; any other trimmed curve type is rejected with the
            // same message.
            LineSegment seg = line.TrimmedCurve as LineSegment;
            if (seg == null)
            {
                throw new ArgumentException("Parameter \"connectLine\" must be a selection containing a single line.");
            }
            return Tuple.Create(line, seg);
        }
        
        internal static Plane SketchPlaneFromCurves(ICollection<ITrimmedCurve> curves, bool setView = true)
        {
            // The polyline points of all curves go into one list, so a single plane is tested or
            // fitted against the whole set.
            return SketchPlaneFromPoints(curves.Aggregate(new List<Point>(), (list, curve) =>
            {
                list.AddRange(curve.GetPolyline(PolylineOptions.Default));
                return list;
            }), setView);
        }

        internal static Plane SketchPlaneFromPoints(IEnumerable<Point> points, bool setView = true)
        {
            var sketchPlane = ViewHelper.GetSketchPlane();
            // The current sketch plane is kept only if it contains every point; an empty point set
            // passes All, so the current plane is then returned whenever one exists.
            if (sketchPlane != null && points.All(p => sketchPlane.ContainsPoint(p)))
            {
                if (setView)
                {
                    // No mode switch is issued when the view is already in sketch mode.
                    if (ViewHelper.GetViewMode() != OblaLio.Api.V23.InteractionMode.Sketch)
                    {
                        ViewHelper.SetViewMode(OblaLio.Api.V23.InteractionMode.Sketch, sketchPlane);
                    }
                }
                return sketchPlane;
            }
            IPlane plane;
            double rmsError;
            // The RMS error is not used; if the fit yields no plane, null is returned and the view
            // is left unchanged.
            LeastSquares.LeastSquaresPlane(Point.Unwrap("point", points.ToList()), out plane, out rmsError);
            if (plane == null)
            {
                return null;
            }
            sketchPlane = Plane.Wrap(plane);
            if (setView)
            {
                // Unlike the branch above, the mode is set here without checking the current mode.
                ViewHelper.SetViewMode(OblaLio.Api.V23.InteractionMode.Sketch, sketchPlane);
            }
            return sketchPlane;
        }
    }
}
