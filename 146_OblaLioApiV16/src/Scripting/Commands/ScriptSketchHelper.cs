using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Geometry;
using OblaLio.Sketch;
using ITrimmedCurve = OblaLio.Api.V16.Geometry.ITrimmedCurve;
using Point = OblaLio.Api.V16.Geometry.Point;
using Plane = OblaLio.Api.V16.Geometry.Plane;
using PolylineOptions = OblaLio.Api.V16.Geometry.PolylineOptions;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// Shared helpers for the V16 sketch commands, as the later versions write them: read the
    /// sketch curve out of a selection and choose or fit the sketch plane.
    /// </summary>
    internal static class ScriptSketchHelper
    {
        internal static ISketchCurve GetSketchCurveFromSelection(ISelection selection)
        {
            // Exactly one evaluated item is required, and it must be a sketch curve.
            if (selection == null || selection.GetEvaluations().Count != 1)
            {
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            }
            ISketchCurve curve = selection.GetEvaluations().First() as ISketchCurve;
            if (curve == null)
            {
                throw new ArgumentException("Parameter \"selection\" must contain a single curve.");
            }
            return curve;
        }

        internal static Plane SketchPlaneFromCurves(ICollection<ITrimmedCurve> curves, bool setView = true)
        {
            // The plane is chosen or fitted to the polyline points of all the curves.
            return SketchPlaneFromPoints(curves.Aggregate(new List<Point>(), (list, curve) =>
            {
                list.AddRange(curve.GetPolyline(PolylineOptions.Default));
                return list;
            }), setView);
        }

        internal static Plane SketchPlaneFromPoints(IEnumerable<Point> points, bool setView = true)
        {
            var sketchPlane = ViewHelper.GetSketchPlane();
            // The current sketch plane is kept when every point lies on it; otherwise a
            // least-squares plane is fitted through the points.
            if (sketchPlane != null && points.All(p => sketchPlane.ContainsPoint(p)))
            {
                if (setView && ViewHelper.GetViewMode() != InteractionMode.Sketch)
                {
                    ViewHelper.SetViewMode(InteractionMode.Sketch, sketchPlane);
                }
                return sketchPlane;
            }
            IPlane plane;
            double rmsError;
            LeastSquares.LeastSquaresPlane(Point.Unwrap("point", points.ToList()), out plane, out rmsError);
            // No plane fits (too few points, for example): the caller receives null.
            if (plane == null)
            {
                return null;
            }
            sketchPlane = Plane.Wrap(plane);
            if (setView)
            {
                ViewHelper.SetViewMode(InteractionMode.Sketch, sketchPlane);
            }
            return sketchPlane;
        }
    }
}
