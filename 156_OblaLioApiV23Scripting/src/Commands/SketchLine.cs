using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Point = OblaLio.Api.V23.Geometry.Point;
using LineSegment = OblaLio.Api.V23.Geometry.LineSegment;
using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    using ICurvePoint = OblaLio.Sketch.ICurvePoint;

    /// <summary>
    /// Static entry points for scripts to draw sketch lines. Each call reports success together
    /// with the curves that the sketch command created or modified.
    /// </summary>
    public class SketchLine
    {
        /// <summary>
        /// The private constructor keeps scripts from creating instances, so callers only use the
        /// static methods.
        /// </summary>
        private SketchLine() {}

        /// <summary>
        /// Creates a sketch line between the start and end points on the current plane.
        /// </summary>
        /// <param name="start">The start point of the sketch line.</param>
        /// <param name="end">The end point of the sketch line.</param>
        /// <param name="isConstruction">Creates a sketch line as construction geometry; optional.</param>
        /// <param name="centerline">Creates a sketch line as a centerline; optional.</param>
        /// <returns>The result of the command execution.</returns>
        [LocalizedParameter("start", "ScriptStart")]
        [LocalizedParameter("end", "ScriptEnd")]
        [LocalizedParameter("isConstruction", "ScriptisConstruction")]
        [LocalizedParameter("centerline", "ScriptCenterline")]
        public static SketchCurveResult Create(Point start, Point end, bool isConstruction = false, bool centerline = false)
        {
            // The same parameter name goes to both unwraps, so an error from either one names
            // "point" rather than start or end.
            global::OblaLio.Geometry.Point3D startPoint = Point.Unwrap("point", start);
            global::OblaLio.Geometry.Point3D endPoint = Point.Unwrap("point", end);

            CreateLineCommandInitializer initializer = new CreateLineCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                startPoint, endPoint, centerline, isConstruction);
            // Execute may return true and still leave CreatedOrModifiedCurves null, so both
            // conditions are checked before reporting success.
            bool success = initializer.Execute();
            var createdCurves = initializer.CreatedOrModifiedCurves;
            return new SketchCurveResult(success && createdCurves != null, createdCurves);
        }
        /// <summary>
        /// Creates a sketch line between the start and end selections on the current plane.
        /// </summary>
        /// <param name="start">The start selection of the sketch line.</param>
        /// <param name="end">The end selection of the sketch line.</param>
        /// <param name="isConstruction">Creates a sketch line as construction geometry; optional.</param>
        /// <param name="centerline">Creates a sketch line as a centerline; optional.</param>
        /// <returns>The result of the command execution.</returns>
        [LocalizedParameter("start", "ScriptStart")]
        [LocalizedParameter("end", "ScriptEnd")]
        [LocalizedParameter("isConstruction", "ScriptisConstruction")]
        [LocalizedParameter("centerline", "ScriptCenterline")]
        public static SketchCurveResult Create(ISelection start, ISelection end, bool isConstruction = false, bool centerline = false)
        {
            // Each selection is wrapped in its own one-item list, so each end gets its own point
            // instead of both coming from a combined selection.
            Point startSelectionPoint = GeometryHelper.GetPointFromSelection(new List<ISelection>() { start });
            Point endSelectionPoint = GeometryHelper.GetPointFromSelection(new List<ISelection>() { end });

            global::OblaLio.Geometry.Point3D startPoint = Point.Unwrap("point", startSelectionPoint);
            global::OblaLio.Geometry.Point3D endPoint = Point.Unwrap("point", endSelectionPoint);

            CreateLineCommandInitializer initializer = new CreateLineCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                startPoint, endPoint, centerline, isConstruction);
            bool success = initializer.Execute();
            var createdCurves = initializer.CreatedOrModifiedCurves;
            return new SketchCurveResult(success && createdCurves != null, createdCurves);
        }

        /// <summary>
        /// Creates a sketch line between the start and end points on the current plane.
        /// </summary>
        /// <param name="start">The start point of the sketch line.</param>
        /// <param name="end">The end point of the sketch line.</param>
        /// <param name="isConstruction">Creates a sketch line as construction geometry; optional.</param>
        /// <param name="centerline">Creates a sketch line as a centerline; optional.</param>
        /// <returns>The result of the command execution.</returns>
        [LocalizedParameter("start", "ScriptStart")]
        [LocalizedParameter("end", "ScriptEnd")]
        [LocalizedParameter("isConstruction", "ScriptisConstruction")]
        [LocalizedParameter("centerline", "ScriptCenterline")]
        public static SketchCurveResult Create(Point2D start, Point2D end, bool isConstruction = false, bool centerline = false)
        {
            // Point2D values only make sense relative to a plane, so the call fails early when the
            // window has no section plane.
            IPlane sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (sketchPlane is null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }
            // When no datum is active for sketching, constraint sketching is started first, before
            // the points are evaluated and the line is created.
            if(InteractionWindow.ActiveWindow.ActiveDatumForSketching is null)
            {
                Helpers.SketchHelper.StartConstraintSketching();
            }
                
            // X and Y are read as the plane's U and V parameters. For example, (2, 3) becomes the
            // 3D point that the plane evaluates at U = 2, V = 3.
            global::OblaLio.Geometry.Point3D startPoint = sketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(start.X, start.Y)).Point;
            global::OblaLio.Geometry.Point3D endPoint = sketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(end.X, end.Y)).Point;

            CreateLineCommandInitializer initializer = new CreateLineCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                startPoint, endPoint, centerline, isConstruction);
            bool success = initializer.Execute();
            var createdCurves = initializer.CreatedOrModifiedCurves;
            return new SketchCurveResult(success && createdCurves != null, createdCurves);
        }

        /// <summary>
        /// Creates a sketch line from a line segment object.
        /// </summary>
        /// <param name="lineSegment">The line segment to create the sketch from.</param>
        /// <returns>The result of the command execution.</returns>
        [LocalizedParameter("lineSegment", "ScriptLineSegment")]
        public static SketchCurveResult Create(LineSegment lineSegment)
        {
            // This always uses the Point overload's defaults, so the line is never construction
            // geometry or a centerline.
            return Create(lineSegment.Start, lineSegment.End);
        }

        /// <summary>
        /// Creates a sketch polyline between the specified points on the current plane.
        /// </summary>
        /// <param name="points">The points of the sketch lines.</param>
        /// <param name="isConstruction">Creates a sketch polyline as construction geometry; optional.</param>
        /// <param name="centerline">Creates a sketch polyline as a centerline; optional.</param>
        /// <returns>The result of the command execution.</returns>
        [LocalizedParameter("points", "ScriptPoints")]
        [LocalizedParameter("isConstruction", "ScriptisConstruction")]
        [LocalizedParameter("centerline", "ScriptCenterline")]
        public static SketchCurveResult CreatePolyLine(List<Point> points, bool isConstruction = false, bool centerline = false)
        {
            // Points are unwrapped in order, and the polyline joins them in that order. An empty
            // or one-point list is not rejected here; its result depends on whether the command
            // creates any curve.
            List<global::OblaLio.Geometry.Point3D> unwrappedPoints = new FastIndexList<global::OblaLio.Geometry.Point3D>();
            foreach(Point point in points)
            {
               unwrappedPoints.Add(Point.Unwrap("point", point));
            }
           var createCommand = new CreateLinearPolylineCommandInitializer(
               InteractionWindow.ActiveWindow.RootContext,
               InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
               unwrappedPoints, centerline, isConstruction);
           // Success also requires at least one created curve, so a command that runs but produces
           // nothing is reported as a failure.
           return new SketchCurveResult(createCommand.Execute() && createCommand.CreatedOrModifiedCurves.Count > 0, createCommand.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Creates a sketch line with two tangent constraints.
        /// </summary>
        /// <param name="startSelection">The first tangent to add the constraints to.</param>
        /// <param name="endSelection">The second tangent to add the constraints to.</param>
        /// <returns>The result of the command execution.</returns>
        [SelectionValidationAttribute2("SketchLine", "startSelection", 
            SelectionType.Face| SelectionType.Line | SelectionType.Curve | SelectionType.Vertex| SelectionType.ConstraintPoint| SelectionType.Datum| SelectionType.Filter| SelectionType.Part| SelectionType.Plane | SelectionType.Point| SelectionType.SheetBody | SelectionType.SimpleBody| SelectionType.SketchPlane, 
            0, ValidationComparer.Equals, "ScriptSelection", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("SketchLine", "endSelection",
            SelectionType.Face | SelectionType.Line | SelectionType.Curve | SelectionType.Vertex | SelectionType.ConstraintPoint | SelectionType.Datum | SelectionType.Filter | SelectionType.Part | SelectionType.Plane | SelectionType.Point | SelectionType.SheetBody | SelectionType.SimpleBody | SelectionType.SketchPlane,
            0, ValidationComparer.Equals, "ScriptSecondarySelection", null, "ScriptSelectionError")]
        public static SketchCurveResult CreateTangentLine(ISelection startSelection, ISelection endSelection)
        {
            // The start point stays at the origin if the selection has no curve point or the curve
            // evaluation returns null. In those cases the origin is passed on as the start.
            OblaLio.Geometry.Point3D startPoint = new OblaLio.Geometry.Point3D(0d, 0d, 0d);
            // Only the first case that matches the selection is used. Any other selection type is
            // rejected.
            switch (startSelection)
            {
                case PointSelectionPoint pointSelection:
                    // A tangent needs exactly one curve, so zero or several evaluations on a point
                    // selection are refused.
                    if (pointSelection.GetEvaluations().Count != 1)
                    {
                        throw new ArgumentException("Only one curve per Input selection is allowed");
                    }
                    // If the single evaluation is not an ICurvePoint, the start point keeps its
                    // origin default.
                    if (pointSelection.GetEvaluations().ElementAt(0) is ICurvePoint curvePoint) startPoint = curvePoint.Point;
                    break;
                case SelectionPoint planePoint:
                    ISketchCurve planeSketchCurve = ScriptSketchHelper.GetSketchCurveFromSelection(planePoint);
                    // A curve selection must carry exactly one parameter: the position along the
                    // curve where the tangent meets it.
                    double?[] @params = planePoint.GetParams();
                    if (@params == null || @params.Length != 1)
                    {
                        throw new ArgumentException("Input parameter is not a valid one");
                    }
                    // A null parameter becomes 0 through GetValueOrDefault, so the curve is
                    // evaluated at parameter 0.
                    ICurveEvaluation curveEvaluation = planeSketchCurve.TrimmedCurve.Curve.Evaluate(@params.GetFirstMember().GetValueOrDefault());
                    if (curveEvaluation != null)
                    {
                        startPoint = curveEvaluation.Point;
                    }
                    break;
                default:
                    // Only point selections and curve-point selections can anchor a tangent end.
                    throw new ArgumentException("Input selection is not a valid one");
            }
            // The end selection goes through the same rules as the start: exactly one evaluation
            // or one parameter, with the origin as the fallback.
            OblaLio.Geometry.Point3D endPoint = new OblaLio.Geometry.Point3D(0d, 0d, 0d);
            switch (endSelection)
            {
                case PointSelectionPoint pointSelection:
                    if (pointSelection.GetEvaluations().Count != 1)
                    {
                        throw new ArgumentException("Only one curve per Input selection is allowed");
                    }
                    if (pointSelection.GetEvaluations().ElementAt(0) is ICurvePoint curvePoint) endPoint = curvePoint.Point;
                    break;
                case SelectionPoint planePoint:
                    ISketchCurve planeSketchCurve = ScriptSketchHelper.GetSketchCurveFromSelection(planePoint);
                    double?[] @params = planePoint.GetParams();
                    if (@params == null || @params.Length != 1)
                    {
                        throw new ArgumentException("Input parameter is not a valid one");
                    }
                    ICurveEvaluation curveEvaluation = planeSketchCurve.TrimmedCurve.Curve.Evaluate(@params.GetFirstMember().GetValueOrDefault());
                    if (curveEvaluation != null)
                    {
                        endPoint = curveEvaluation.Point;
                    }
                    break;
                default:
                    throw new ArgumentException("Input selection is not a valid one");
            }

            IInteractionContext activeContext = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            // The first evaluation of each selection is what the command makes the line tangent
            // to. The points resolved above are passed alongside it as the line's ends.
            var createCommand = new CreateTangentLineCommandInitializer(InteractionWindow.ActiveWindow.RootContext, activeContext, startSelection.GetEvaluations().ElementAt(0), endSelection.GetEvaluations().ElementAt(0), startPoint, endPoint);
            bool success = createCommand.Execute();
            var createdCurves = createCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(success && createdCurves != null, createdCurves);
        }

        /// <summary>
        /// Creates a sketch line with a tangent constraint on one end.
        /// </summary>
        /// <param name="startSelection">The tangent to add the constraint to.</param>
        /// <param name="end">The end point of the sketch line.</param>
        /// <returns>The result of the command execution.</returns>
        public static SketchCurveResult CreateTangentLine(ISelection startSelection, Point2D end)
        {
            OblaLio.Geometry.Point3D startPoint = new OblaLio.Geometry.Point3D(0d, 0d, 0d);
            switch (startSelection)
            {
                case PointSelectionPoint pointSelection:
                    if (pointSelection.GetEvaluations().Count != 1)
                    {
                        throw new ArgumentException("Only one curve per Input selection is allowed");
                    }
                    if (pointSelection.GetEvaluations().ElementAt(0) is ICurvePoint curvePoint) startPoint = curvePoint.Point;
                    break;
                case SelectionPoint planePoint:
                    ISketchCurve planeSketchCurve = ScriptSketchHelper.GetSketchCurveFromSelection(planePoint);
                    double?[] @params = planePoint.GetParams();
                    if (@params == null || @params.Length != 1)
                    {
                        throw new ArgumentException("Input parameter is not a valid one");
                    }
                    ICurveEvaluation curveEvaluation = planeSketchCurve.TrimmedCurve.Curve.Evaluate(@params.GetFirstMember().GetValueOrDefault());
                    if (curveEvaluation != null)
                    {
                        startPoint = curveEvaluation.Point;
                    }
                    break;
                default:
                    throw new ArgumentException("Input selection is not a valid one");
            }

            // The Point2D end needs an active plane. Because this check comes after the start
            // selection is resolved, a bad selection is reported before a missing plane.
            IPlane sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (sketchPlane is null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }
            // The end point's X and Y are used as the plane's U and V, just as in the Point2D line
            // overload.
            OblaLio.Geometry.Point3D endPoint = sketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(end.X, end.Y)).Point;
            
            IInteractionContext activeContext = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            // Only the start carries a tangent evaluation. Passing null for the end leaves that
            // end as a free point.
            var createCommand = new CreateTangentLineCommandInitializer(InteractionWindow.ActiveWindow.RootContext, activeContext, startSelection.GetEvaluations().ElementAt(0), null, startPoint, endPoint);
            bool success = createCommand.Execute();
            var createdCurves = createCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(success && createdCurves != null, createdCurves);
        }

        /// <summary>
        /// Creates a sketch line with a tangent constraint on one end.
        /// </summary>
        /// <param name="start">The start point of the sketch line.</param>
        /// <param name="endSelection">The tangent to add the constraint to.</param>
        /// <returns>The result of the command execution.</returns>
        public static SketchCurveResult CreateTangentLine(Point2D start, ISelection endSelection)
        {
            // The plane is checked first here, so a missing plane is reported before any problem
            // with the selection.
            IPlane sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (sketchPlane is null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }
            OblaLio.Geometry.Point3D startPoint = sketchPlane.Evaluate(new OblaLio.Geometry.ParamUV(start.X, start.Y)).Point;

            OblaLio.Geometry.Point3D endPoint = new OblaLio.Geometry.Point3D(0d, 0d, 0d);
            switch (endSelection)
            {
                case PointSelectionPoint pointSelection:
                    if (pointSelection.GetEvaluations().Count != 1)
                    {
                        throw new ArgumentException("Only one curve per Input selection is allowed");
                    }
                    if (pointSelection.GetEvaluations().ElementAt(0) is ICurvePoint curvePoint) endPoint = curvePoint.Point;
                    break;
                case SelectionPoint planePoint:
                    ISketchCurve planeSketchCurve = ScriptSketchHelper.GetSketchCurveFromSelection(planePoint);
                    double?[] @params = planePoint.GetParams();
                    if (@params == null || @params.Length != 1)
                    {
                        throw new ArgumentException("Input parameter is not a valid one");
                    }
                    ICurveEvaluation curveEvaluation = planeSketchCurve.TrimmedCurve.Curve.Evaluate(@params.GetFirstMember().GetValueOrDefault());
                    if (curveEvaluation != null)
                    {
                        endPoint = curveEvaluation.Point;
                    }
                    break;
                default:
                    throw new ArgumentException("Input selection is not a valid one");
            }

            IInteractionContext activeContext = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            // Only the end carries a tangent evaluation. Passing null for the start leaves that
            // end as a free point.
            var createCommand = new CreateTangentLineCommandInitializer(InteractionWindow.ActiveWindow.RootContext, activeContext, null, endSelection.GetEvaluations().ElementAt(0), startPoint, endPoint);
            bool success = createCommand.Execute();
            var createdCurves = createCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(success && createdCurves != null, createdCurves);
        }

        /// <summary>
        /// Creates a sketch line with a tangent constraint on one end.
        /// </summary>
        /// <param name="startSelection">The tangent to add the constraint to.</param>
        /// <param name="end">The end point of the sketch line.</param>
        /// <returns>The result of the command execution.</returns>
        public static SketchCurveResult CreateTangentLine(ISelection startSelection, Point end)
        {
            OblaLio.Geometry.Point3D startPoint = new OblaLio.Geometry.Point3D(0d, 0d, 0d);
            switch (startSelection)
            {
                case PointSelectionPoint pointSelection:
                    if (pointSelection.GetEvaluations().Count != 1)
                    {
                        throw new ArgumentException("Only one curve per Input selection is allowed");
                    }
                    if (pointSelection.GetEvaluations().ElementAt(0) is ICurvePoint curvePoint) startPoint = curvePoint.Point;
                    break;
                case SelectionPoint planePoint:
                    ISketchCurve planeSketchCurve = ScriptSketchHelper.GetSketchCurveFromSelection(planePoint);
                    double?[] @params = planePoint.GetParams();
                    if (@params == null || @params.Length != 1)
                    {
                        throw new ArgumentException("Input parameter is not a valid one");
                    }
                    ICurveEvaluation curveEvaluation = planeSketchCurve.TrimmedCurve.Curve.Evaluate(@params.GetFirstMember().GetValueOrDefault());
                    if (curveEvaluation != null)
                    {
                        startPoint = curveEvaluation.Point;
                    }
                    break;
                default:
                    throw new ArgumentException("Input selection is not a valid one");
            }
            // The end is a plain 3D point, so only the start gets tangent handling.
            OblaLio.Geometry.Point3D endPoint = Point.Unwrap("point", end);

            IInteractionContext activeContext = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            // Taking the first evaluation is valid only after the switch above has accepted the
            // selection.
            IEvaluation evaluation = startSelection.GetEvaluations().ElementAt(0);
            var createCommand = new CreateTangentLineCommandInitializer(InteractionWindow.ActiveWindow.RootContext, activeContext, evaluation, null, startPoint, endPoint);
            bool success = createCommand.Execute();
            var createdCurves = createCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(success && createdCurves != null, createdCurves);
        }

        /// <summary>
        /// Creates a sketch line with a tangent constraint on one end.
        /// </summary>
        /// <param name="start">The start point of the sketch line.</param>
        /// <param name="endSelection">The tangent to add the constraint to.</param>
        /// <returns>The result of the command execution.</returns>
        public static SketchCurveResult CreateTangentLine(Point start, ISelection endSelection)
        {
            // The start is a plain 3D point. Its unwrap error names "point".
            OblaLio.Geometry.Point3D startPoint = Point.Unwrap("point", start);

            OblaLio.Geometry.Point3D endPoint = new OblaLio.Geometry.Point3D(0d, 0d, 0d);
            switch (endSelection)
            {
                case PointSelectionPoint pointSelection:
                    if (pointSelection.GetEvaluations().Count != 1)
                    {
                        throw new ArgumentException("Only one curve per Input selection is allowed");
                    }
                    if (pointSelection.GetEvaluations().ElementAt(0) is ICurvePoint curvePoint) endPoint = curvePoint.Point;
                    break;
                case SelectionPoint planePoint:
                    ISketchCurve planeSketchCurve = ScriptSketchHelper.GetSketchCurveFromSelection(planePoint);
                    double?[] @params = planePoint.GetParams();
                    if (@params == null || @params.Length != 1)
                    {
                        throw new ArgumentException("Input parameter is not a valid one");
                    }
                    ICurveEvaluation curveEvaluation = planeSketchCurve.TrimmedCurve.Curve.Evaluate(@params.GetFirstMember().GetValueOrDefault());
                    if (curveEvaluation != null)
                    {
                        endPoint = curveEvaluation.Point;
                    }
                    break;
                default:
                    throw new ArgumentException("Input selection is not a valid one");
            }

            IInteractionContext activeContext = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            // As in the Point2D overload, only the end carries a tangent evaluation.
            var createCommand = new CreateTangentLineCommandInitializer(InteractionWindow.ActiveWindow.RootContext, activeContext, null, endSelection.GetEvaluations().ElementAt(0), startPoint, endPoint);
            bool success = createCommand.Execute();
            var createdCurves = createCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(success && createdCurves != null, createdCurves);
        }

        /// <summary>
        /// Creates a chain of sketch lines that are possibly connected to form closed loops. 
        /// </summary>
        /// <param name="points">The points to create sketch profile with.</param>
        /// <param name="close">Whether the last point of the sketch "chain" should be connected to its first point.</param>
        public static SketchCurveResult CreateChain(IList<Point> points, bool close = false)
        {
            // Fewer than two points cannot form a segment, so a null or short list is rejected
            // before anything is unwrapped.
            if (points == null || points.Count < 2)
                throw new ArgumentException($"Parameter \"{nameof(points)}\" must contain at least two points.");

            var unwrappedPoints = Point.Unwrap("points", points);
            // Neighbouring points are paired into segments. For example, points A, B, C give the
            // segments A-B and B-C: n points give n - 1 segments.
            var sequentialSegments = unwrappedPoints
                .Take(unwrappedPoints.Count - 1)
                .Zip(unwrappedPoints.Skip(1), (p1, p2) => {
                    // A repeated consecutive point would produce a zero-length segment, so it
                    // stops the whole call before any curve is created.
                    if (p1 == p2) throw new ArgumentException("Consecutive points must be unique.");
                    return new OblaLio.Geometry.LineSegment(p1, p2);
                })
                .ToList();
            // The sketch plane is set up from the original script points only after every segment
            // has passed the uniqueness check, so bad input leaves the plane unchanged.
            ScriptSketchHelper.SketchPlaneFromPoints(points, true);

            // The closing segment is added only when the ends differ. For example, A, B, C, A with
            // close set gives three segments, not a fourth zero-length one; A, B, C gives four,
            // counting C-A.
            if (close && unwrappedPoints.Last() != unwrappedPoints.First())
            {
                sequentialSegments.Add(new OblaLio.Geometry.LineSegment(unwrappedPoints.Last(), unwrappedPoints.First()));
            }

            var createdCurves = new List<ISketchCurve>();

            bool success = true;
            foreach (var segment in sequentialSegments)
            {
                // Each segment gets its own command, so a failure partway through leaves the
                // earlier lines in place.
                var curves = new ModifiedCurveTable();
                curves.Add(null, segment);
                // Passing the previously created curve as a start curve links the new line to the
                // chain. The first segment has no previous curve, so it starts free.
                var lastCurve = createdCurves.LastOrDefault();
                if (lastCurve != null) curves.StartCurves.Add(null, lastCurve);
                SketchCurveModificationCommandInitializer commandInitializer = new SketchCurveModificationCommandInitializer(
                    InteractionWindow.ActiveWindow.RootContext,
                    SketchCommandType.SketchLine,
                    false,
                    curves,
                    null
                );
                // The loop stops at the first failed segment. The result is then marked as failed
                // but still lists the curves created before the failure.
                if (!commandInitializer.Execute())
                {
                    success = false;
                    break;
                }
                // All curves the command created or modified are collected in order. The last one
                // becomes the start curve for the next segment.
                createdCurves.AddRange(commandInitializer.CreatedOrModifiedCurves);
            }
            return new SketchCurveResult(success, createdCurves);
        }
    }
}
