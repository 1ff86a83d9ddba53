using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using Curve = OblaLio.Api.V23.Geometry.Curve;
using Direction = OblaLio.Api.V23.Geometry.Direction;
using GeometryPoint = OblaLio.Api.V23.Geometry.Point;
using Point = OblaLio.Api.V23.Geometry.Point;
using ArcType = OblaLio.Api.V23.Scripting.Commands.CommandOptions.ArcSense;
using Circle = OblaLio.Api.V23.Geometry.Circle;
using Interval = OblaLio.Api.V23.Geometry.Interval;
using DirectionUV = OblaLio.Api.V23.Geometry.DirectionUV;
using System.Collections;
using System.Drawing;
using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;
using SketchHelper = OblaLio.Api.V23.Scripting.Helpers.SketchHelper;


namespace OblaLio.Api.V23.Scripting.Commands
{
    using ICurvePoint = OblaLio.Sketch.ICurvePoint;

    /// <summary>
    /// Arc commands on Sketch, such as
    /// Arc by Center and Endpoints,
    /// Arc by Sweep,
    /// Arc by 3 Points,
    /// Tangent Arc
    /// </summary>
    public class SketchArc
    {
        private SketchArc()
        { }

        /// <summary>
        /// Command 'Arc by 3 Points'.
        /// </summary>
        /// <param name="point1">First point. Should be a Point selection.</param>
        /// <param name="point2">Second point. Should be a Point selection.</param>
        /// <param name="point3">Third point. Should be a Point selection.</param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        /// <remarks>Note: Do not use this call with a WCS selection.</remarks>
        [LocalizedParameter("point1", "ScriptPoint1")]
        [LocalizedParameter("point2", "ScriptPoint2")]
        [LocalizedParameter("point3", "ScriptPoint3")]
        public static SketchCurveResult Create3PointArc(ISelection point1,
            ISelection point2,
            ISelection point3)
        {
            // Each selection is wrapped in its own single-item list so that each one gives exactly
            // one point.
            Point p1 = GeometryHelper.GetPointFromSelection(new List<ISelection>() { point1 });
            Point p2 = GeometryHelper.GetPointFromSelection(new List<ISelection>() { point2 });
            Point p3 = GeometryHelper.GetPointFromSelection(new List<ISelection>() { point3 });

            var pt1 = GeometryPoint.Unwrap("point", p1);
            var pt2 = GeometryPoint.Unwrap("point", p2);
            var pt3 = GeometryPoint.Unwrap("point", p3);
            // Points go in the order first, second, third; the arc runs through the second point.
            IList<Point3D> points = new List<Point3D>();
            points.Add(pt1);
            points.Add(pt2);
            points.Add(pt3);

            var executeSucceed = false;

            var placementOnDatumCommand = new ThreePointArcCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), points);
            executeSucceed = placementOnDatumCommand.Execute();
            var createdOrModifiedCurves = placementOnDatumCommand.CreatedOrModifiedCurves;
            // Success needs both a true Execute and a non-null curve list.
            return new SketchCurveResult(executeSucceed && createdOrModifiedCurves != null, createdOrModifiedCurves);
        }

        /// <summary>
        /// Command 'Arc by 3 Points'.
        /// </summary>
        /// <param name="point1">first point. Should be a Point selection.</param>
        /// <param name="point2">second point. Should be a Point selection.</param>
        /// <param name="point3">three point. Should be a Point selection.</param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        /// <remarks>Note: Do not use this call with a WCS selection.</remarks>
        [LocalizedParameter("point1", "ScriptPoint1")]
        [LocalizedParameter("point2", "ScriptPoint2")]
        [LocalizedParameter("point3", "ScriptPoint3")]
        public static SketchCurveResult Create3PointArc(Point point1,
            Point point2,
            Point point3)
        {
            var pt1 = GeometryPoint.Unwrap("point", point1);
            var pt2 = GeometryPoint.Unwrap("point", point2);
            var pt3 = GeometryPoint.Unwrap("point", point3);
            IList<Point3D> points = new List<Point3D>();
            points.Add(pt1);
            points.Add(pt2);
            points.Add(pt3);

            var executeSucceed = false;

            var placementOnDatumCommand = new ThreePointArcCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), points);
            executeSucceed = placementOnDatumCommand.Execute();
            var createdOrModifiedCurves = placementOnDatumCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(executeSucceed && createdOrModifiedCurves != null, createdOrModifiedCurves);
        }

        /// <summary>
        /// Command 'Arc by 3 Points'.
        /// </summary>
        /// <param name="point1">first point. Should be X, Y of Point2D.</param>
        /// <param name="point2">second point. Should be X, Y of Point2D.</param>
        /// <param name="point3">three point. Should be X, Y of Point2D.</param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        /// <remarks>Note: Do not use this call with a WCS selection.</remarks>
        [LocalizedParameter("point1", "ScriptPoint1")]
        [LocalizedParameter("point2", "ScriptPoint2")]
        [LocalizedParameter("point3", "ScriptPoint3")]
        public static SketchCurveResult Create3PointArc(Point2D point1,
            Point2D point2,
            Point2D point3)
        {
            // 2D coordinates only make sense against an active section plane; without one the call
            // fails before anything is created.
            var plane = InteractionWindow.ActiveWindow.SectionPlane;
            if (plane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }

            // If no datum is active yet, constraint sketching is started so the arc is created in
            // a sketch.
            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
            {
                SketchHelper.StartConstraintSketching();
            }

            // Each X, Y pair is read as U, V on the plane and mapped to a model-space point.
            var pt1 = plane.Evaluate(new ParamUV(point1.X, point1.Y)).Point;
            var pt2 = plane.Evaluate(new ParamUV(point2.X, point2.Y)).Point;
            var pt3 = plane.Evaluate(new ParamUV(point3.X, point3.Y)).Point;
            IList<Point3D> points = new List<Point3D>();
            points.Add(pt1);
            points.Add(pt2);
            points.Add(pt3);

            var executeSucceed = false;

            var placementOnDatumCommand = new ThreePointArcCommandInitializer(InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(), points);
            executeSucceed = placementOnDatumCommand.Execute();
            var createdOrModifiedCurves = placementOnDatumCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(executeSucceed && createdOrModifiedCurves != null, createdOrModifiedCurves);
        }

        /// <summary>
        /// Command 'Arc by Center & Endpoints'.
        /// </summary>
        /// <param name="center">Center of arc</param>
        /// <param name="start">Start point of arc</param>
        /// <param name="end">End point of arc</param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        [LocalizedParameter("center", "ScriptCenter")]
        [LocalizedParameter("start", "ScriptStart")]
        [LocalizedParameter("end", "ScriptEnd")]
        public static SketchCurveResult Create(Point center,
            Point start,
            Point end)
        {
            var c = GeometryPoint.Unwrap("point", center);
            var p1 = GeometryPoint.Unwrap("point", start);
            var p2 = GeometryPoint.Unwrap("point", end);
            // The sketch plane is fitted through all three points; a null result means no single
            // plane fits, which is reported as collinear input.
            var plane = ScriptSketchHelper.SketchPlaneFromPoints(new List<Point>() { center, start, end }, false);

            if (plane == null)
            {
                throw new ArgumentException("Points cannot be collinear.");
            }

            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
            {
                SketchHelper.StartConstraintSketching();
            }

            // Checked after sketching starts, so a failure here can leave constraint sketching
            // already started.
            if (!plane.ContainsPoint(center))
            {
                throw new ArgumentException("Parameter \"sketchPlane\" must contain point \"center\"");
            }

            // The arc normal is the fitted plane's Z axis, which fixes which way the arc turns
            // from start to end.
            var arc = new Arc(c, p1, p2, Direction.Unwrap("dir", plane.Frame.DirZ));

            // A null key in the table marks the arc as a new curve rather than a change to an
            // existing one.
            var modifiedCurveTable = new ModifiedCurveTable { { null, arc } };
            var options = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.RadiiTangentArc, false, modifiedCurveTable);
            // Unlike the selection-based commands, success is not also tied to a non-null curve
            // list.
            return new SketchCurveResult(options.Execute(), options.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Command 'Arc by Center & Endpoints'.
        /// </summary>
        /// <param name="center">Center of arc</param>
        /// <param name="start">Start point of arc</param>
        /// <param name="end">End point of arc</param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        [LocalizedParameter("center", "ScriptCenter")]
        [LocalizedParameter("start", "ScriptStart")]
        [LocalizedParameter("end", "ScriptEnd")]
        public static SketchCurveResult Create(Point2D center,
            Point2D start,
            Point2D end)
        {
            var plane = InteractionWindow.ActiveWindow.SectionPlane;
            if (plane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }

            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
            {
                SketchHelper.StartConstraintSketching();
            }

            // Center, start and end are read as U, V on the active sketch plane, so they always
            // lie on it.
            var c = plane.Evaluate(new ParamUV(center.X, center.Y)).Point;
            var p1 = plane.Evaluate(new ParamUV(start.X, start.Y)).Point;
            var p2 = plane.Evaluate(new ParamUV(end.X, end.Y)).Point;

            if (!plane.ContainsPoint(c))
            {
                throw new ArgumentException("Parameter \"sketchPlane\" must contain point \"center\"");
            }

            // The plane's own Z axis is already a core direction, so no unwrap is needed.
            var arc = new Arc(c, p1, p2, plane.Frame.DirZ);

            var modifiedCurveTable = new ModifiedCurveTable { { null, arc } };
            var options = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.RadiiTangentArc, false, modifiedCurveTable);
            return new SketchCurveResult(options.Execute(), options.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Command 'Arc by Circle & Boundary'.
        /// </summary>
        /// <param name="circle">Circle for arc creation.</param>
        /// <param name="interval">Boundaries of new arc.</param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        [LocalizedParameter("circle", "ScriptCircle")]
        [LocalizedParameter("interval", "ScriptInterval")]
        public static SketchCurveResult Create(Circle circle,
            Interval interval)
        {
            // The circle's origin is the arc centre and the interval ends are evaluated on the
            // circle to give start and end points, which then go through the 3D
            // center-and-endpoints overload, including its plane fit.
            return Create(circle.Frame.Origin, circle.Evaluate(interval.Start).Point, circle.Evaluate(interval.End).Point);
        }

        /// <summary>
        /// Command 'Arc by Sweep' for Sketch
        /// </summary>
        /// <param name="center">Arc center</param>
        /// <param name="start">Arc start point</param>
        /// <param name="end">Arc end point</param>
        /// <param name="sense">Arc sense</param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        [LocalizedParameter("center", "ScriptCenter")]
        [LocalizedParameter("start", "ScriptStart")]
        [LocalizedParameter("end", "ScriptEnd")]
        [LocalizedParameter("sense", "ScriptSense")]
        public static SketchCurveResult CreateSweepArc(Point center,
        Point start,
        Point end,
        bool sense)
        {
            var pt1 = GeometryPoint.Unwrap("point", center);
            var pt2 = GeometryPoint.Unwrap("point", start);
            var pt3 = GeometryPoint.Unwrap("point", end);

            var executeSucceed = false;
            var context = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            // The normal comes from the context's sketching plane, which is assumed to be set when
            // this overload is called.
            var placementOnDatumCommand = new CreateSweepArcCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                context, pt1, pt2, pt3, sense, context.SketchingPlane.DirZ);
            executeSucceed = placementOnDatumCommand.Execute();
            var createdOrModifiedCurves = placementOnDatumCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(executeSucceed && createdOrModifiedCurves != null, createdOrModifiedCurves);
        }

        /// <summary>
        /// Command 'Arc by Sweep' for Sketch
        /// </summary>
        /// <param name="center">Arc center</param>
        /// <param name="start">Arc start point</param>
        /// <param name="end">Arc end point</param>
        /// <param name="sense">Arc sense</param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        [LocalizedParameter("center", "ScriptCenter")]
        [LocalizedParameter("start", "ScriptStart")]
        [LocalizedParameter("end", "ScriptEnd")]
        [LocalizedParameter("sense", "ScriptSense")]
        public static SketchCurveResult CreateSweepArc(Point2D center,
            Point2D start,
            Point2D end,
            bool sense)
        {
            var plane = InteractionWindow.ActiveWindow.SectionPlane;
            if (plane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }

            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
            {
                SketchHelper.StartConstraintSketching();
            }

            var pt1 = plane.Evaluate(new ParamUV(center.X, center.Y)).Point;
            var pt2 = plane.Evaluate(new ParamUV(start.X, start.Y)).Point;
            var pt3 = plane.Evaluate(new ParamUV(end.X, end.Y)).Point;

            var executeSucceed = false;
            var context = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            // The normal here comes from the active section plane that was checked above.
            var placementOnDatumCommand = new CreateSweepArcCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                context, pt1, pt2, pt3, sense, plane.DirZ);
            executeSucceed = placementOnDatumCommand.Execute();
            var createdOrModifiedCurves = placementOnDatumCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(executeSucceed && createdOrModifiedCurves != null, createdOrModifiedCurves);
        }

        /// <overloads>
        /// <summary>
        /// Command 'Tangent Arc'. Creates a tangent arc from a starting point/curve/edge to a ending point
        /// </summary>
        /// </overloads>
        /// Command 'Tangent Arc'. Creates a tangent arc from a starting point/curve/edge to a ending point
        /// <param name="startSelection">Initial point/curve/edge selection</param>
        /// <param name="end">End point of arc</param>
        /// <param name="options">
        /// Tangent arc options, define:
        /// 1. Direction: tangent arc direction on the arc end
        /// 2. ArcSense: create arc/minor arc/major arc
        /// </param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        /// <seealso cref="CreateTangentArc(Point, Point, Direction)">
        /// Command 'Tangent Arc'. Creates a tangent arc from a starting point/curve/edge to a ending point
        /// </seealso>
        [SelectionValidationAttribute2("SketchArc", "startSelection", SelectionType.Anything, 0,
            default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("end", "ScriptEnd")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static SketchCurveResult CreateTangentArc(
            ISelection startSelection,
            Point end,
            SketchArcOptions options = null)
        {
            ISegmentPoint startPoint = null;
            ISegment curveSelPoint = null;
            var startPoint3D = new Point3D(0, 0, 0);
            // A point selection supplies its evaluation directly; anything else must be a
            // SelectionPoint holding one trimmed curve and one parameter, which is evaluated to
            // find the start location.
            if (startSelection is PointSelectionPoint p1)
            {
                if (p1.GetEvaluations().Count() != 1)
                {
                    throw new ArgumentException("Only one curve per Input selection is allowed");
                }

                startPoint = p1.GetEvaluations().ElementAt(0) as ICurvePoint;
                // If the evaluation is not an ICurvePoint, startPoint stays null and the start
                // location stays at the origin; the check further down then rejects the selection.
                startPoint3D = startPoint?.Point ?? startPoint3D;
            }
            else
            {
                if (!(startSelection is SelectionPoint p2))
                {
                    throw new ArgumentException("Input selection is not a valid one");
                }

                if (p2.GetEvaluations().Count() != 1)
                {
                    throw new ArgumentException("Input selection must contain a single curve.");
                }

                if (!(p2.GetEvaluations().First() is ISegment curveSelection) ||
                    !curveSelection.TryGetTrimmedCurve(out var trimmedCurve))
                {
                    throw new ArgumentException("Input selection must contain a single curve.");
                }

                var par = p2.GetParams();
                if (par == null || par.Length != 1)
                {
                    throw new ArgumentException("Input parameter is not a valid one");
                }

                var s = CollectionHelper.GetFirstMember(par);

                // A null first parameter is treated as 0, so the start is taken at curve parameter
                // 0 rather than failing.
                var curveParam = trimmedCurve.Curve.Evaluate(s ?? 0);
                // Only set after the trimmed curve and the single parameter have both passed their
                // checks, so a non-null value here always means a usable curve start.
                curveSelPoint = curveSelection;
                startPoint3D = curveParam?.Point ?? startPoint3D;
            }

            var endPoint = GeometryPoint.Unwrap("point", end);
            IEvaluation pointCurve = null;
            // A point start wins over a curve start; exactly one of them is set when the selection
            // is accepted.
            if (startPoint != null) { pointCurve = startPoint; }
            else if (curveSelPoint != null) { pointCurve = curveSelPoint; }
            else
            {
                throw new ArgumentException("Input selection is not a valid one");
            }

            // With no options the command is left to pick the arc sense itself (makeArcSense
            // true); passing any options object switches that off and uses ArcSense instead.
            var makeArcSense = true;
            var createMinorArc = true;

            if (options == null)
            {
                // The new options object is not read afterwards; the flags above already hold the
                // defaults.
                options = new SketchArcOptions();
            }
            else
            {
                makeArcSense = false;
                // Every ArcSense other than MinorArc, including plain arc, yields createMinorArc
                // false.
                createMinorArc = options.ArcSense == ArcType.MinorArc;
            }

            var executeSucceed = false;
            var context = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            // A zero direction is passed so the tangent comes from the selected point or curve
            // rather than from an explicit direction.
            OblaLio.Geometry.Direction dir = OblaLio.Geometry.Direction.Zero;
            var placementOnDatumCommand = new CreateTangentArcCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                context, pointCurve, dir, startPoint3D, endPoint, makeArcSense, createMinorArc);
            executeSucceed = placementOnDatumCommand.Execute();
            var createdOrModifiedCurves = placementOnDatumCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(executeSucceed && createdOrModifiedCurves != null, createdOrModifiedCurves);
        }

        /// <summary>
        /// Command 'Tangent Arc'. Creates a tangent arc from a starting point/curve/edge to a ending point
        /// </summary>
        /// <param name="startSelection">Initial point/curve/edge selection. Sitting on the same sketch plane of Input parameter </param>
        /// <param name="end">End point of arc. Sitting on the same sketch plane of Input parameter </param>
        /// <param name="options">
        /// Tangent arc options, define:
        /// 1. Direction: tangent arc direction on the arc end
        /// 2. ArcSense: create arc/minor arc/major arc
        /// </param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        /// <seealso cref="CreateTangentArc(Point, Point, Direction)">
        /// Command 'Tangent Arc'. Creates a tangent arc from a starting point/curve/edge to a ending point
        /// </seealso>
        [SelectionValidationAttribute2("SketchArc", "startSelection", SelectionType.Anything, 0,
            default(ValidationComparer), "ScriptSelection", null, "ScriptSelectionError")]
        [LocalizedParameter("end", "ScriptEnd")]
        [LocalizedParameter("options", "ScriptOptions")]
        public static SketchCurveResult CreateTangentArc(
            ISelection startSelection,
            Point2D end,
            SketchArcOptions options = null)
        {
            ICurvePoint startPoint = null;
            ISketchCurve curveSelPoint = null;
            var startPoint3D = new Point3D(0, 0, 0);
            if (startSelection is PointSelectionPoint p1)
            {
                if (p1.GetEvaluations().Count() != 1)
                {
                    throw new ArgumentException("Only one curve per Input selection is allowed");
                }

                startPoint = p1.GetEvaluations().ElementAt(0) as ICurvePoint;
                startPoint3D = startPoint?.Point ?? startPoint3D;
            }
            else
            {
                if (!(startSelection is SelectionPoint p2))
                {
                    throw new ArgumentException("Input selection is not a valid one");
                }
                // Unlike the Point overload, the curve is taken through the sketch helper without
                // checking the evaluation count or trimming here.
                curveSelPoint = ScriptSketchHelper.GetSketchCurveFromSelection(p2);
                var par = p2.GetParams();
                if (par == null || par.Length != 1)
                {
                    throw new ArgumentException("Input parameter is not a valid one");
                }

                var s = CollectionHelper.GetFirstMember(par);

                // A null first parameter is treated as 0, so the start is taken at curve parameter
                // 0.
                var curveParam = curveSelPoint.TrimmedCurve.Curve.Evaluate(s ?? 0);
                startPoint3D = curveParam?.Point ?? startPoint3D;
            }

            // The plane is read after the start selection has been resolved, so a bad selection is
            // reported before a missing sketch plane.
            var plane = InteractionWindow.ActiveWindow.SectionPlane;
            if (plane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }

            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
            {
                SketchHelper.StartConstraintSketching();
            }
            // The 2D end point is read as U, V on the active sketch plane and mapped to model
            // space.
            var endPoint = plane.Evaluate(new ParamUV(end.X, end.Y)).Point;

            IEvaluation pointCurve = null;
            // A point start wins over a curve start; with neither set the selection is rejected.
            if (startPoint != null) { pointCurve = startPoint; }
            else if (curveSelPoint != null) { pointCurve = curveSelPoint; }
            else
            {
                throw new ArgumentException("Input selection is not a valid one");
            }

            // With no options the command picks the arc sense itself; passing options makes
            // ArcSense decide, and any value other than MinorArc gives false.
            var makeArcSense = true;
            var createMinorArc = true;

            if (options == null)
            {
                options = new SketchArcOptions();
            }
            else
            {
                makeArcSense = false;
                createMinorArc = options.ArcSense == ArcType.MinorArc;
            }

            var executeSucceed = false;
            var context = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            OblaLio.Geometry.Direction dir = OblaLio.Geometry.Direction.Zero;
            var placementOnDatumCommand = new CreateTangentArcCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                context, pointCurve, dir, startPoint3D, endPoint, makeArcSense, createMinorArc);
            executeSucceed = placementOnDatumCommand.Execute();
            var createdOrModifiedCurves = placementOnDatumCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(executeSucceed && createdOrModifiedCurves != null, createdOrModifiedCurves);
        }

        /// <summary>
        /// Command 'Tangent Arc'. Creates a tangent arc from a starting point to a ending point, using the given direction as tangent
        /// reference to the starting point.
        /// </summary>
        /// <param name="start">Start point of arc</param>
        /// <param name="end">End point of arc</param>
        /// <param name="tangentDir">Tangent direction at the start point of the arc</param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        /// <remarks>Note: you would have to twick the Z Direction.</remarks>
        [LocalizedParameter("tangentDir", "ScriptTangentDir")]
        [LocalizedParameter("start", "ScriptStart")]
        [LocalizedParameter("end", "ScriptEnd")]
        public static SketchCurveResult CreateTangentArc(Point start, Point end, Direction tangentDir)
        {
            var pt1 = GeometryPoint.Unwrap("point", start);
            var pt2 = GeometryPoint.Unwrap("point", end);
            var tan = Direction.Unwrap("direction", tangentDir);

            var executeSucceed = false;
            var context = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            // No start entity is passed, so the tangent comes only from the explicit direction,
            // and arc sense is not chosen automatically.
            var placementOnDatumCommand = new CreateTangentArcCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                context, null, tan, pt1, pt2, false, false);
            executeSucceed = placementOnDatumCommand.Execute();
            var createdOrModifiedCurves = placementOnDatumCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(executeSucceed && createdOrModifiedCurves != null, createdOrModifiedCurves);
        }

        /// <summary>
        /// Command 'Tangent Arc'. Creates a tangent arc from a starting point to a ending point, using the given direction as tangent
        /// reference to the starting point.
        /// </summary>
        /// <param name="start">Start point of arc</param>
        /// <param name="end">End point of arc</param>
        /// <param name="tangentDir">Tangent direction at the start point of the arc</param>
        /// <returns>Sketch curves that are results of the command. Null if failure.</returns>
        /// <remarks>Note: you would have to twick the Z Direction.</remarks>
        [LocalizedParameter("tangentDir", "ScriptTangentDir")]
        [LocalizedParameter("start", "ScriptStart")]
        [LocalizedParameter("end", "ScriptEnd")]
        public static SketchCurveResult CreateTangentArc(Point2D start, Point2D end, DirectionUV tangentDir)
        {
            var plane = InteractionWindow.ActiveWindow.SectionPlane;
            if (plane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }

            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
            {
                SketchHelper.StartConstraintSketching();
            }

            var startPt = plane.Evaluate(new ParamUV(start.X, start.Y)).Point;
            var endPt = plane.Evaluate(new ParamUV(end.X, end.Y)).Point;
            // The tangent U, V is evaluated as a point on the plane, and the resulting direction
            // runs from the plane's own origin to that point, so only the in-plane vector is kept.
            var tan = plane.Evaluate(new ParamUV(tangentDir.U, tangentDir.V)).Point;
            var planeOrigin = plane.Evaluate(new ParamUV(0, 0)).Point;
            var dir = new OblaLio.Geometry.Direction(tan.X - planeOrigin.X, tan.Y - planeOrigin.Y, tan.Z - planeOrigin.Z);

            var executeSucceed = false;
            var context = InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>();
            // No start entity and no automatic sense: the arc is fixed by start, end and the
            // derived direction.
            var placementOnDatumCommand = new CreateTangentArcCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                context, null, dir, startPt, endPt, false, false);
            executeSucceed = placementOnDatumCommand.Execute();
            var createdOrModifiedCurves = placementOnDatumCommand.CreatedOrModifiedCurves;
            return new SketchCurveResult(executeSucceed && createdOrModifiedCurves != null, createdOrModifiedCurves);
        }
    }
}
