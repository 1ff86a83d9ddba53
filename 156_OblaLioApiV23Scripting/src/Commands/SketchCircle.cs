using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using SketchHelper = OblaLio.Api.V23.Scripting.Helpers.SketchHelper;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public partial class SketchCircle
    {
        /// <summary>
        /// Turns the first curve of the generator's table into the script that re-creates it:
        /// SketchCircle.Create at its center with its radius for a full circle; otherwise with
        /// options giving its axes in the section plane and its start and end parameters. Null
        /// when the first curve is no circle.
        /// </summary>
        internal static string GenerateScriptCircle(Internal.ScriptGeneration.IGenerateCurveScript generator)
        {
            global::OblaLio.Geometry.ITrimmedCurve trimmedCurve = System.Linq.Enumerable.First(generator.Table.Values);
            if (trimmedCurve == null)
                return null;
            global::OblaLio.Geometry.ICircle circle = trimmedCurve.Curve as global::OblaLio.Geometry.ICircle;
            if (circle == null)
                return null;

            double paramStart = circle.ProjectPoint(trimmedCurve.StartPoint).Param;
            // The end parameter is clamped to be no less than the start, so the interval never
            // runs backwards.
            double paramEnd = global::OblaLio.AngleExtensions.ClampMin(circle.ProjectPoint(trimmedCurve.EndPoint).Param, paramStart);

            var scriptBuilder = new System.Text.StringBuilder();
            scriptBuilder.AppendLine(string.Format("center = {0}", Internal.ScriptingHelper.GenerateCodeForParameter(circle.Origin, paramName: null)));
            if (global::OblaLio.Geometry.Accuracy.EqualDoubles(trimmedCurve.Interval.Span, 2 * Math.PI) && trimmedCurve.StartPoint == trimmedCurve.EndPoint)
            {
                scriptBuilder.AppendLine(string.Format("result = SketchCircle.Create(center, {0})", Internal.ScriptingHelper.GenerateCodeForLength(circle.Radius)));
            }
            else
            {
                // The circle's axes are projected onto a plane through the world origin with the
                // section plane's axes, which gives their components in the sketch plane.
                global::OblaLio.Geometry.IPlane plane = InteractionWindow.ActiveWindow.SectionPlane;
                var projPlane = new global::OblaLio.Geometry.Plane(Point3D.Origin, plane.DirX, plane.DirY);
                var projDirU = projPlane.ProjectPoint(new Point3D(circle.DirX.X, circle.DirX.Y, circle.DirX.Z)).Param;
                var projDirV = projPlane.ProjectPoint(new Point3D(circle.DirY.X, circle.DirY.Y, circle.DirY.Z)).Param;

                scriptBuilder.AppendLine("options = SketchCircleOptions()");
                scriptBuilder.AppendLine(string.Format("options.DirU = {0}", Internal.ScriptingHelper.GenerateCodeForParameter(global::OblaLio.Api.V23.Geometry.DirectionUV.Create(projDirU.U, projDirU.V), paramName: null)));
                scriptBuilder.AppendLine(string.Format("options.DirV = {0}", Internal.ScriptingHelper.GenerateCodeForParameter(global::OblaLio.Api.V23.Geometry.DirectionUV.Create(projDirV.U, projDirV.V), paramName: null)));
                scriptBuilder.AppendLine(string.Format("options.StartParam = {0}", Internal.ScriptingHelper.GenerateCodeForParameter(paramStart, paramName: null)));
                scriptBuilder.AppendLine(string.Format("options.EndParam = {0}", Internal.ScriptingHelper.GenerateCodeForParameter(paramEnd, paramName: null)));
                scriptBuilder.AppendLine(string.Format("result = SketchCircle.Create(center, options, {0})", Internal.ScriptingHelper.GenerateCodeForLength(circle.Radius)));
            }

            return scriptBuilder.ToString();
        }

        /// <summary>
        /// Create a circle using three points.
        /// </summary>
        /// <param name="point1">The first point on the circle.</param>
        /// <param name="point2">The second point on the circle.</param>
        /// <param name="point3">The third point on the circle.</param>
        /// <returns>The results of the operation.</returns>
        [LocalizedParameter("point1", "ScriptPoint1")]
        [LocalizedParameter("point2", "ScriptPoint2")]
        [LocalizedParameter("point3", "ScriptPoint3")]
        public static SketchCurveResult Create3PointCircle(ISelection point1, ISelection point2, ISelection point3)
        {           
            // Each selection is wrapped in its own one-item list so that each point is resolved on
            // its own. The order of the three points is kept.
            Point pnt1 = GeometryHelper.GetPointFromSelection(new List<ISelection>() { point1 });
            Point pnt2 = GeometryHelper.GetPointFromSelection(new List<ISelection>() { point2 });
            Point pnt3 = GeometryHelper.GetPointFromSelection(new List<ISelection>() { point3 });
                       
            // The three 3D points go to the initializer in the order point1, point2, point3.
            // Unlike the 2D overload, this path does not start sketching mode itself.
            IList<Point3D> pointsList = new List<Point3D>();
            pointsList.Add(pnt1.RemoveWrapper());
            pointsList.Add(pnt2.RemoveWrapper());
            pointsList.Add(pnt3.RemoveWrapper());

            IInteractionContext context = InteractionWindow.ActiveWindow.RootContext;
            // The root context is passed both as the root and as the working context.
            ThreePointCircleCommandInitializer commandInitializer = new ThreePointCircleCommandInitializer(InteractionWindow.ActiveWindow.RootContext, context, pointsList);

            // The result pairs the success flag from Execute with the curves the command created
            // or changed.
            return new SketchCurveResult(commandInitializer.Execute(), commandInitializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Create a circle using three points.
        /// </summary>
        /// <param name="point1">The first point on the circle.</param>
        /// <param name="point2">The second point on the circle.</param>
        /// <param name="point3">The third point on the circle.</param>
        /// <returns>The results of the operation.</returns>
        [LocalizedParameter("point1", "ScriptPoint1")]
        [LocalizedParameter("point2", "ScriptPoint2")]
        [LocalizedParameter("point3", "ScriptPoint3")]
        public static SketchCurveResult Create3PointCircle(Point point1, Point point2, Point point3)
        {
            // These points are used as given. No sketch plane check is made here, and sketching
            // mode is not started.
            IList<Point3D> pointsList = new List<Point3D>();
            pointsList.Add(point1.RemoveWrapper());
            pointsList.Add(point2.RemoveWrapper());
            pointsList.Add(point3.RemoveWrapper());

            IInteractionContext context = InteractionWindow.ActiveWindow.RootContext;
            ThreePointCircleCommandInitializer commandInitializer = new ThreePointCircleCommandInitializer(InteractionWindow.ActiveWindow.RootContext, context, pointsList);

            return new SketchCurveResult(commandInitializer.Execute(), commandInitializer.CreatedOrModifiedCurves);
        }

        /// <summary>
        /// Create a circle using three points.
        /// </summary>
        /// <param name="point1">The first point on the circle.</param>
        /// <param name="point2">The second point on the circle.</param>
        /// <param name="point3">The third point on the circle.</param>
        /// <returns>The results of the operation.</returns>
        [LocalizedParameter("point1", "ScriptPoint1")]
        [LocalizedParameter("point2", "ScriptPoint2")]
        [LocalizedParameter("point3", "ScriptPoint3")]
        public static SketchCurveResult Create3PointCircle(Point2D point1, Point2D point2, Point2D point3)
        {
            // Without a plane the 2D coordinates cannot be turned into 3D points, so the method
            // throws before any sketch state changes.
            IPlane sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (sketchPlane == null)
                throw new ArgumentException("Must have an active sketch plane");

            //Check that an active sketch is open, if not create a new one (start sketch mode without this will turn into selection mode
            if (InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
                SketchHelper.StartConstraintSketching();

            // Each UV pair is evaluated on the active section plane. The three 3D points therefore
            // all lie on that plane.
            Point3D pnt1 = sketchPlane.Evaluate(new ParamUV(point1.X, point1.Y)).Point;
            Point3D pnt2 = sketchPlane.Evaluate(new ParamUV(point2.X, point2.Y)).Point;     
            Point3D pnt3 = sketchPlane.Evaluate(new ParamUV(point3.X, point3.Y)).Point;

            IList<Point3D> pointsList = new List<Point3D>();
            pointsList.Add(pnt1);
            pointsList.Add(pnt2);
            pointsList.Add(pnt3);

            IInteractionContext context = InteractionWindow.ActiveWindow.RootContext;
            ThreePointCircleCommandInitializer commandInitializer = new ThreePointCircleCommandInitializer(InteractionWindow.ActiveWindow.RootContext, context, pointsList);

            return new SketchCurveResult(commandInitializer.Execute(), commandInitializer.CreatedOrModifiedCurves);
        }
    }
}
