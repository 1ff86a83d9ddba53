/*
 * Sketches circles and arcs, and generates script text that rebuilds an existing circle. Each
 * Create overload either returns failure early or ends the same way. It puts one trimmed curve
 * under a null key in a ModifiedCurveTable, runs a SketchCurveModificationCommandInitializer of
 * type Sketch on the active window's root context, and wraps the Execute result and the created
 * curves in a SketchCurveResult. The Point2D overloads read the center as UV parameters on the
 * active section plane and throw when there is none. The Point overload falls back to the section
 * plane and then to a fitted plane, and forwards to the Circle overload. GenerateScriptCircle
 * writes calls to the Point2D overloads, so the script's coordinates are section-plane parameters
 * too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V18.Scripting.Commands.CommandOptions;
using OblaLio.Api.V18.Scripting.Helpers;
using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Internal.ScriptGeneration;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Point = OblaLio.Api.V18.Geometry.Point;
using Plane = OblaLio.Api.V18.Geometry.Plane;
using Frame = OblaLio.Api.V18.Geometry.Frame;
using Circle = OblaLio.Api.V18.Geometry.Circle;
using DirectionUV = OblaLio.Api.V18.Geometry.DirectionUV;
using InteractionMode = OblaLio.Api.V23.InteractionMode;

namespace OblaLio.Api.V18.Scripting.Commands
{
    /// <summary>Circle sketch commands.</summary>
    public class SketchCircle
    {
        #region Protected Methods
        internal static string GenerateScriptCircle(IGenerateCurveScript generater)
        {
            // Only the first entry of the generator's table is scripted; a null curve or a
            // non-circle curve returns null instead of script text.
            ITrimmedCurve trimmedCurve = generater.Table.Values.First();
            if (trimmedCurve == null)
                return null;
            ICircle circle = trimmedCurve.Curve as ICircle;
            if (circle == null)
                return null;

            //create a script for the circle
            IPlane plane = InteractionWindow.ActiveWindow.SectionPlane;
            // Start and end are expressed as parameters along the circle, so the script can pass
            // them straight into a trim interval through SketchCircleOptions.
            double paramStart = circle.ProjectPoint(trimmedCurve.StartPoint).Param;
            // The end parameter goes through AngleHelper.ClampMin with the start parameter as its
            // second argument before it is written out.
            double paramEnd = AngleHelper.ClampMin(circle.ProjectPoint(trimmedCurve.EndPoint).Param, paramStart);

            StringBuilder scriptBuilder = new StringBuilder();
            // The origin is written in section-plane UV so that the Point2D overloads, which
            // evaluate UV on the same plane, rebuild the same 3D center.
            var paramOrigin = plane.ProjectPoint(circle.Origin).Param;
            scriptBuilder.AppendLine(string.Format("origin = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(paramOrigin.U, paramOrigin.V), null)));
            // A full circle needs a span of 2π and matching endpoints; an arc from 0 to π has a
            // span of π and takes the options branch instead.
            if (Accuracy.EqualDoubles(trimmedCurve.Interval.Span, 2 * Math.PI) && trimmedCurve.StartPoint == trimmedCurve.EndPoint)
            {
                scriptBuilder.AppendLine(string.Format("result = SketchCircle.Create(origin, {0})", ScriptingHelper.GenerateCodeForLength(circle.Radius)));
            }
            else
            {
                // This plane passes through the world origin with the section plane's axes, so
                // projecting a direction as if it were a point gives its components along DirX and
                // DirY, wherever the section plane actually sits.
                OblaLio.Geometry.Plane projPlane = new OblaLio.Geometry.Plane(Point3D.Origin, plane.DirX, plane.DirY);
                // For example, a circle whose DirX equals the plane's DirX projects to DirU (1,
                // 0), and one turned a quarter turn toward DirY gives (0, 1).
                ISurfaceEvaluation projDirU = projPlane.ProjectPoint(new Point3D(circle.DirX.X, circle.DirX.Y, circle.DirX.Z));
                ISurfaceEvaluation projDirV = projPlane.ProjectPoint(new Point3D(circle.DirY.X, circle.DirY.Y, circle.DirY.Z));

                // The options block records orientation and trim range, which Create(Point2D,
                // SketchCircleOptions, double) reads back to rebuild the same arc.
                scriptBuilder.AppendLine("options = SketchCircleOptions()");
                scriptBuilder.AppendLine(string.Format("options.DirU = {0}", ScriptingHelper.GenerateCodeForParameter(OblaLio.Api.V18.Geometry.DirectionUV.Create(projDirU.Param.U, projDirU.Param.V), null)));
                scriptBuilder.AppendLine(string.Format("options.DirV = {0}", ScriptingHelper.GenerateCodeForParameter(OblaLio.Api.V18.Geometry.DirectionUV.Create(projDirV.Param.U, projDirV.Param.V), null)));
                scriptBuilder.AppendLine(string.Format("options.StartParam = {0}", ScriptingHelper.GenerateCodeForParameter(paramStart, null)));
                scriptBuilder.AppendLine(string.Format("options.EndParam = {0}", ScriptingHelper.GenerateCodeForParameter(paramEnd, null)));
                scriptBuilder.AppendLine(string.Format("result = SketchCircle.Create(origin, options, {0})", ScriptingHelper.GenerateCodeForLength(circle.Radius)));
            }

            return scriptBuilder.ToString();
        }
        #endregion

        /// <summary>Creates circles with the specified center and radius.</summary>
        /// <param name="center">Center of the circle(s).</param>
        /// <param name="radius">Radius of the circle. Must be a positive value.</param>
        /// <param name="sketchPlane">Plane coincident with the center point. May be omitted if the specified center already exists on a sketch plane (active or custom).</param>
        public static SketchCurveResult Create(Point center, double radius, Plane sketchPlane = null)
        {
            // A radius equal to zero within Accuracy's tolerance returns a failed result instead
            // of throwing.
            if (Accuracy.EqualDoubles(radius, 0))
                return new SketchCurveResult(false);

            // An explicit plane takes priority; otherwise the active window's section plane is
            // used.
            if (sketchPlane == null)
                sketchPlane = Plane.Wrap(InteractionWindow.ActiveWindow.SectionPlane);

            // Default to the best fit plane defined by the center
            if (sketchPlane == null)
                sketchPlane = ScriptSketchHelper.SketchPlaneFromPoints(new List<Point>() { center }, false);

            // The center must lie on whichever plane was chosen, or an ArgumentException is
            // thrown.
            if (!sketchPlane.ContainsPoint(center))
                throw new ArgumentException($"Parameter \"{nameof(sketchPlane)}\" must contain point \"{nameof(center)}\"");

            // Building the frame from the plane's normal keeps the circle in that plane; the
            // Circle overload then switches the view and runs the sketch command.
            return Create(Circle.Create(Frame.Create(center, sketchPlane.Frame.DirZ), radius), sketchPlane);
        }

        /// <summary>Creates circles with the specified center and radius.</summary>
        /// <param name="center">Center of the circle in parameter coordinates of the current section plane</param>
        /// <param name="radius">Radius of the circle. Must be a positive value.</param>
        public static SketchCurveResult Create(Point2D center, double radius)
        {
            // Same zero-radius rule as the Point overload.
            if (Accuracy.EqualDoubles(radius, 0))
                return new SketchCurveResult(false);

            // Unlike the Point overload, there is no fallback plane here: UV coordinates mean
            // nothing without a section plane.
            var sketchingPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (sketchingPlane == null)
                throw new ArgumentException("Must have an active sketch plane");

            // The (X, Y) of the 2D center are read as (U, V) on the section plane and evaluated to
            // a 3D point.
            Point3D centerPoint = sketchingPlane.Evaluate(new ParamUV(center.X, center.Y)).Point;

            ModifiedCurveTable table = new ModifiedCurveTable();
            // A circle built from center, plane normal and radius, trimmed with no interval given,
            // which the XML doc calls a full circle.
            table.Add(null, OblaLio.Geometry.TrimmedCurve.Create(
                new OblaLio.Geometry.Circle(centerPoint, sketchingPlane.DirZ, radius)));

            SketchCurveModificationCommandInitializer initializer = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.Sketch, false, table);
            // Success comes from Execute, and the curves come from the initializer after it runs.
            return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }

        /// <summary>Creates circles with the specified center and radius.</summary>
        /// <param name="center">Center of the circle in parameter coordinates of the current section plane</param>
        /// <param name="options">Optional parameters for the circle definition. Will create a "full" circle if omitted.</param>
        /// <param name="radius">Radius of the circle. Must be a positive value.</param>
        public static SketchCurveResult Create(Point2D center, SketchCircleOptions options, double radius)
        {
            // Same zero-radius and section-plane checks as the overload without options.
            if (Accuracy.EqualDoubles(radius, 0))
                return new SketchCurveResult(false);

            var sketchingPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (sketchingPlane == null)
                throw new ArgumentException("Must have an active sketch plane");

            Point3D centerPoint = sketchingPlane.Evaluate(new ParamUV(center.X, center.Y)).Point;
            
            // Null options are replaced by a default SketchCircleOptions, so the defaults of DirU,
            // DirV, StartParam and EndParam decide the circle's shape.
            if (options == null)
                options = new SketchCircleOptions();

            // This reverses GenerateScriptCircle's projection: evaluating UV on an origin-based
            // copy of the plane turns a 2D direction into a 3D vector, so DirU (1, 0) becomes the
            // plane's DirX.
            var projPlane = new OblaLio.Geometry.Plane(Point3D.Origin, sketchingPlane.DirX, sketchingPlane.DirY);
            var dirU = projPlane.Evaluate(new ParamUV(options.DirU.U, options.DirU.V)).Point;
            var dirV = projPlane.Evaluate(new ParamUV(options.DirV.U, options.DirV.V)).Point;
            Direction dirUVector = new Direction(dirU.X, dirU.Y, dirU.Z);
            Direction dirVVector = new Direction(dirV.X, dirV.Y, dirV.Z);

            ModifiedCurveTable table = new ModifiedCurveTable();
            // The circle's axes come from DirU and DirV, and the StartParam to EndParam interval
            // trims it, so a range shorter than 2π produces an arc.
            table.Add(null, OblaLio.Geometry.TrimmedCurve.Create(
                new OblaLio.Geometry.Circle(centerPoint, dirUVector, dirVVector, radius),
                new Interval(options.StartParam, options.EndParam)));

            SketchCurveModificationCommandInitializer initializer = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.Sketch, false, table);
            return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }

        /// <summary>Creates circles with the specified center and radius.</summary>
        /// <param name="circle">Circle definition to sketch</param>
        /// <param name="sketchPlane">Optional. Defines where the sketch curves will be created.</param>
        public static SketchCurveResult Create(Circle circle, Plane sketchPlane = null)
        {
            // The view is set to solid on the given plane, or on the circle's own plane when none
            // is passed, before the curve is sketched.
            ViewHelper.SetViewMode(InteractionMode.Solid, sketchPlane ?? circle.Plane);

            ModifiedCurveTable table = new ModifiedCurveTable();
            // The API circle is unwrapped to the core geometry type that the curve table holds.
            table.Add(null, OblaLio.Geometry.TrimmedCurve.Create(Circle.Unwrap("circle", circle)));
            SketchCurveModificationCommandInitializer initializer = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.Sketch, false, table);
            return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }
    }
}
