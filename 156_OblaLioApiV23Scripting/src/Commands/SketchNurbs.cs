/*
 * Builds sketch spline curves from a NURBS curve, from selected points, from 2D sketch-plane
 * coordinates or from 3D points, and edits existing splines by adding or removing knot points.
 * Each creation path ends the same way. The NURBS curve is wrapped in a CurveSegment and unwrapped
 * to an internal trimmed curve. That curve goes into a ModifiedCurveTable under a null key and is
 * run through a CreateFromGuides SketchCurveModificationCommandInitializer, whose Execute result
 * and created curves form the SketchCurveResult. The 2D overloads map points through the active
 * window's section plane and delegate to Create, while GenerateScriptSpline goes the other way and
 * emits script text that calls CreateFrom3DPoints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    /// <summary>
    /// Sets of commands to control sketch spline curves.
    /// </summary>
    /// <version-update type="new-command">10</version-update>
    public class SketchNurbs
    {
        /// <summary>
        /// Turns the first curve of the generator's table, a spline, into the script that
        /// re-creates it through its points (SketchNurbs.CreateFrom3DPoints), periodic as the
        /// spline is. Null when the first curve is no spline.
        /// </summary>
        internal static string GenerateScriptSpline(Internal.ScriptGeneration.IGenerateCurveScript generator)
        {
            // Only the first entry of the table is read; First throws on an empty table, and the
            // as cast gives null for any curve that is not a SplineCurve.
            var splineCurve = generator.Table.Values.First().Curve as OblaLio.Modeler.SplineCurve;
            if (splineCurve is null)
            {
                return null;
            }
            var script = new System.Text.StringBuilder();
            // The emitted script builds a points list, adds one Point per spline point in
            // GetPoints order, then passes the spline's periodic option and that list to
            // CreateFrom3DPoints and stores the outcome in result.
            script.AppendLine("points = List[Point]()");
            foreach (var point in splineCurve.GetPoints())
            {
                script.AppendLine($"points.Add({Internal.ScriptingHelper.GenerateCodeForParameter(point, paramName: null)})");
            }
            // Periodic is read from the spline's own options, so replaying the script reproduces
            // an open or periodic curve as the source was.
            script.AppendLine($"result = SketchNurbs.CreateFrom3DPoints({Internal.ScriptingHelper.GenerateCodeForParameter(splineCurve.GetSplineOptions().Periodic, paramName: null)}, points)");
            return script.ToString();
        }

        /// <summary>
        /// Sets up the sketch plane from the curve's control point positions before the command
        /// runs, then adds the curve as a new sketch curve.
        /// </summary>
        public static SketchCurveResult Create(NurbsCurve curve)
        {
            SketchCurveModificationCommandInitializer command;
            CurveSegment segment;
            OblaLio.Geometry.ITrimmedCurve trimmedCurve;

            segment = CurveSegment.Create(curve);

            trimmedCurve = TrimmedCurve.Unwrap("curve", segment);
            
            // Only control point positions are used here, so weights or knots do not affect which
            // sketch plane is chosen.
            ScriptSketchHelper.SketchPlaneFromPoints(curve.ControlPoints.Select(cp => cp.Position), true);

            // The null key adds a new curve, unlike AddSplinePoint, which keys its table by the
            // existing sketch curve it replaces.
            OblaLio.Sketch.ModifiedCurveTable modifiedCurveTable = new OblaLio.Sketch.ModifiedCurveTable
            {
                { null, trimmedCurve }
            };

            command = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                SketchCommandType.CreateFromGuides,
                false,
                modifiedCurveTable);
            
            // Arguments evaluate left to right, so Execute has run before CreatedOrModifiedCurves
            // is read.
            return new SketchCurveResult(command.Execute(), command.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Builds a spline through one point per selection, in the collection's enumeration order,
        /// with periodic passed straight to CreateFromKnotPoints.
        /// </summary>
        public static SketchCurveResult CompleteSpline(ICollection<ISelection> splineList, bool periodic)
        {
            List<Point> controlPoints = new List<Point>();
            SketchCurveModificationCommandInitializer command;
            CurveSegment segment;
            OblaLio.Geometry.ITrimmedCurve trimmedCurve;
            OblaLio.Sketch.ModifiedCurveTable modifiedCurveTable;

            foreach (var spline in splineList)
            {
                // Each selection is wrapped in a one-item list so GetPointFromSelection resolves
                // exactly the point for that selection.
                var controlPoint = Helpers.GeometryHelper.GetPointFromSelection(new List<ISelection> { spline });
                controlPoints.Add(controlPoint);
            }

            // This path does not call SketchPlaneFromPoints before running the command, unlike
            // Create.
            segment = CurveSegment.Create(NurbsCurve.CreateFromKnotPoints(periodic, controlPoints));

            trimmedCurve = TrimmedCurve.Unwrap("curve", segment);
            modifiedCurveTable = new OblaLio.Sketch.ModifiedCurveTable
            {
                { null, trimmedCurve }
            };

            command = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                SketchCommandType.CreateFromGuides,
                false,
                modifiedCurveTable);
            
            return new SketchCurveResult(command.Execute(), command.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Reads each Point2D as (U, V) parameters on the active section plane, evaluates it to a
        /// 3D point and hands the spline through those points to Create.
        /// </summary>
        public static SketchCurveResult CreateFrom2DPoints(bool periodic, IList<Point2D> points)
        {
            var activeSketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (activeSketchPlane == null)
            {
                // The check comes before any sketching starts, so a window with no section plane
                // is left unchanged.
                throw new ArgumentException("Must have an active sketch plane");
            }

            // Constraint sketching is started only when no datum is active for sketching, so an
            // existing sketching datum is kept.
            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
            {
                Helpers.SketchHelper.StartConstraintSketching();
            }

            var controlPoints = new List<Point>();
            foreach (Point2D point in points)
            {
                // For example, point (2, 3) becomes the plane's location at U = 2, V = 3.
                var sketchPoint = activeSketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(point.X, point.Y)).Point;
                controlPoints.Add(Point.Wrap(sketchPoint));
            }

            return Create(NurbsCurve.CreateFromKnotPoints(periodic, controlPoints));
        }

        /// <summary>
        /// Uses the given 3D points directly as knot points, with no section-plane check and no
        /// sketch-plane setup; this is the call that GenerateScriptSpline output makes.
        /// </summary>
        public static SketchCurveResult CreateFrom3DPoints(bool periodic, IList<Point> points)
        {
            CurveSegment segment;
            OblaLio.Geometry.ITrimmedCurve trimmedCurve;
            OblaLio.Sketch.ModifiedCurveTable modifiedCurveTable;
            SketchCurveModificationCommandInitializer command;

            segment = CurveSegment.Create(NurbsCurve.CreateFromKnotPoints(periodic, points));

            trimmedCurve = TrimmedCurve.Unwrap("curve", segment);

            modifiedCurveTable = new OblaLio.Sketch.ModifiedCurveTable
            {
                { null, trimmedCurve }
            };

            command = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                SketchCommandType.CreateFromGuides,
                false,
                modifiedCurveTable);
            
            return new SketchCurveResult(command.Execute(), command.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Same point mapping as the other 2D overload, plus start and end tangents given in the
        /// plane's (U, V) coordinates.
        /// </summary>
        public static SketchCurveResult CreateFrom2DPoints(bool periodic, IList<Point2D> points, VectorUV startVector, VectorUV endVector)
        {
            var activeSketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (activeSketchPlane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }

            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
            {
                Helpers.SketchHelper.StartConstraintSketching();
            }

            var controlPoints = new List<Point>();
            foreach (Point2D point in points)
            {
                var sketchPoint = activeSketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(point.X, point.Y)).Point;
                controlPoints.Add(Point.Wrap(sketchPoint));
            }

            // The tangent vectors are evaluated as points on the sketch plane, and the plane
            // origin is subtracted so that only the (U, V) offset is used as the direction.
            var planeOrigin = activeSketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(0, 0)).Point;
            // For a plane with origin (1, 0, 0), U along X and V along Y, startVector (0, 2)
            // evaluates to (1, 2, 0), and subtracting the origin gives direction (0, 2, 0).
            var startDirection = activeSketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(startVector.U, startVector.V)).Point;
            var endDirection = activeSketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(endVector.U, endVector.V)).Point;

            // The tangents go into the NURBS curve only; Create still derives the sketch plane
            // from the control points alone.
            return Create(NurbsCurve.CreateFromKnotPoints(periodic, controlPoints,
                Vector.Create(startDirection.X - planeOrigin.X, startDirection.Y - planeOrigin.Y, startDirection.Z - planeOrigin.Z),
                Vector.Create(endDirection.X - planeOrigin.X, endDirection.Y - planeOrigin.Y, endDirection.Z - planeOrigin.Z)));
        }

        /// <summary>
        /// Add a new knot to the spline
        /// </summary>
        /// <version-update type="new-command">23.0</version-update>
        /// <param name="selection">The spline point to add</param>
        /// <returns>Result of the command.</returns>
        [SelectionValidationAttribute2("SketchNurbs", "selection")]
        public static SketchCurveResult AddSplinePoint(ISelection selection)
        {
            // Only a SelectionPoint is accepted, since its parameters give the curve position
            // where the knot goes.
            if (!(selection is SelectionPoint selectionPoint))
            {
                throw new ArgumentException("Input selection is not a valid one");
            }

            OblaLio.Sketch.ISketchCurve sketchCurveFromSelection = ScriptSketchHelper.GetSketchCurveFromSelection(selectionPoint);
            double?[] @params = selectionPoint.GetParams();
            if (@params == null || @params.Length != 1)
            {
                throw new ArgumentException("Input parameter is not a valid one");
            }

            // A parameter slot holding no value becomes 0 through GetValueOrDefault, placing the
            // knot at parameter 0.
            double param = @params.GetFirstMember().GetValueOrDefault();
            OblaLio.Geometry.ISpline geometry = sketchCurveFromSelection.TrimmedCurve.GetGeometry<OblaLio.Geometry.ISpline>();
            if (geometry == null)
            {
                throw new ArgumentException("Input curve is not a spline");
            }

            // A null return from AddKnot is reported as an unsuccessful result with no curves
            // rather than as an exception.
            OblaLio.Geometry.ISpline spline = geometry.AddKnot(param, 1);
            if (spline == null)
            {
                return new SketchCurveResult(success: false, null);
            }

            OblaLio.Sketch.ModifiedCurveTable modifiedCurveTable = new OblaLio.Sketch.ModifiedCurveTable();
            // The new spline keeps the original trimmed interval, and keying by the selected
            // sketch curve makes the command replace that curve instead of adding one.
            modifiedCurveTable.Add(sketchCurveFromSelection, OblaLio.Geometry.TrimmedCurve.Create(spline, sketchCurveFromSelection.TrimmedCurve.Interval));
            ICollection<OblaLio.Sketch.ISketchCurve> plane = null;
            // When the license flag IsSuperSketcherEnabled is false, the modification runs
            // directly; otherwise both tables and a command built from the first go to
            // DCMSplineModificationHelper.AddKnot.
            if (!OblaLio.License.Instance.IsSuperSketcherEnabled)
            {
                plane = SketchCurveModificationCommand.DoModification(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IInteractionContext>(), "Add Knot", SketchCommandType.CreateFromGuides, modifiedCurveTable);
            }
            else
            {
                OblaLio.Sketch.ModifiedCurveTable modifiedCurveTable2 = new OblaLio.Sketch.ModifiedCurveTable();
                foreach (KeyValuePair<OblaLio.Sketch.ISketchCurve, ICollection<OblaLio.Geometry.ITrimmedCurve>> item in modifiedCurveTable)
                {
                    // This second table maps each key to its current trimmed curve, while
                    // modifiedCurveTable holds the spline with the added knot.
                    modifiedCurveTable2.Add(item.Key, item.Key.TrimmedCurve);
                }

                SketchCurveModificationCommand modificationCommand = SketchCurveModificationCommand.GetModificationCommand(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IInteractionContext>(), modifiedCurveTable, InteractionWindow.ActiveWindow.RootContext, "Add knot", SketchCommandType.CreateFromGuides);
                plane = DCMSplineModificationHelper.AddKnot(modifiedCurveTable2, InteractionWindow.ActiveWindow.RootContext, modificationCommand);
            }

            // The selection moves to the curve point at the knot's location, evaluated at param on
            // the geometry from before the knot was added.
            InteractionWindow.ActiveWindow.RootContext.SingleSelection = sketchCurveFromSelection.GetCurvePoint(geometry.Evaluate(param).Point);
            // Success means the chosen branch returned a collection, so null from either branch
            // gives a failed result.
            return new SketchCurveResult(plane != null, plane);
        }

        /// <summary>
        /// Remove spline point from a spline sketch curve
        /// </summary>
        /// <version-update type="new-command">23.0</version-update>
        /// <param name="selection">The spline to update. It must be a spline point selected</param>
        /// <returns>Result of the command.</returns>
        [SelectionValidationAttribute2("SketchNurbs", "selection")]
        public static SketchCurveResult RemoveSplinePoints(ISelection selection)
        {
            // Only evaluations that are curve points are kept, and other items in the selection
            // are dropped without error.
            ICollection<OblaLio.IEvaluation> selectionEvaluations = selection.GetEvaluations();
            ICollection<OblaLio.Sketch.ICurvePoint> curvePoints = new System.Collections.ObjectModel.Collection<OblaLio.Sketch.ICurvePoint>();
            foreach (OblaLio.IEvaluation item in selectionEvaluations)
            {
                if (item is OblaLio.Sketch.ICurvePoint curvePoint)
                {
                    curvePoints.Add(curvePoint);
                }
            }

            // If nothing in the selection is a curve point, the command throws instead of running
            // an empty deletion.
            if (CollectionHelper.IsEmpty(curvePoints))
            {
                throw new ArgumentException("Input selection is not a valid");
            }

            // An empty sketch-curve collection is passed, so the collected points are deleted but
            // no whole curves are.
            SketchCurveModificationCommand.DeleteSketchCurvesAndCurvePoints(InteractionWindow.ActiveWindow.RootContext, OblaLio.Collections.EmptyCollection<OblaLio.Sketch.ISketchCurve>.Default, curvePoints);
            // The result always reports success with no curve collection, and the outcome of the
            // deletion call is not read.
            return new SketchCurveResult(success: true, null);
        }
    }
}
