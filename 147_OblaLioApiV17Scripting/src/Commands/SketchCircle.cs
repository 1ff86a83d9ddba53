using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Api.V17.Scripting.Commands.CommandResults;
using OblaLio.Api.V17.Scripting.Helpers;
using OblaLio.Api.V17.Scripting.Internal;
using OblaLio.Api.V17.Scripting.Internal.ScriptGeneration;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Circle = OblaLio.Api.V17.Geometry.Circle;
using TrimmedCurve = OblaLio.Geometry.TrimmedCurve;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
using Point = OblaLio.Api.V17.Geometry.Point;
using Plane = OblaLio.Api.V17.Geometry.Plane;
using Frame = OblaLio.Api.V17.Geometry.Frame;
using Direction = OblaLio.Api.V17.Geometry.Direction;
using Interval = OblaLio.Geometry.Interval;
using Accuracy = OblaLio.Geometry.Accuracy;

namespace OblaLio.Api.V17.Scripting.Commands
{
    /// <summary>
    /// Creates sketch circles. A sketch circle is a circle defined on an arbitrary sketching plane. Use OneSketchOperation to create sketching and model objects in a single operation.
    /// </summary>
    public class SketchCircle
    {
        #region Private methods

        /// <summary>
        /// Builds IronPython script text that recreates the first curve in the generator's table as
        /// a sketch circle. Returns null when that entry is null or is not a circle.
        /// </summary>
        internal static string GenerateScriptCircle(IGenerateCurveScript generater)
        {
            ITrimmedCurve curve = generater.Table.Values.First();
            if (curve == null)
            {
                return null;
            }
            // Reads the same first table entry again, now as its underlying curve, so it must be
            // the circle that trimmed curve lies on.
            ICircle circle = generater.Table.Values.First().Curve as ICircle;
            if (circle == null)
            {
                return null;
            }
            // The script's origin is written in UV of the active section plane, matching
            // Create(Point2D, ...), which evaluates UV on that same plane when replayed.
            var plane = InteractionWindow.ActiveWindow.SectionPlane;

            var circleStartParam = circle.ProjectPoint(curve.StartPoint).Param;
            // The end parameter is clamped against the start, so a trimmed arc whose projected end
            // is numerically below the start still replays with a non-negative span.
            var circleEndParam = AngleHelper.ClampMin(circle.ProjectPoint(curve.EndPoint).Param, circleStartParam);
            StringBuilder stringBuilder = new StringBuilder();
            var circleCenterProjection = plane.ProjectPoint(circle.Origin).Param;
            stringBuilder.AppendLine($"origin = {ScriptingHelper.GenerateCodeForParameter(Point2D.Create(circleCenterProjection.U, circleCenterProjection.V))}");
            // A span of 2π whose start and end points coincide is a closed circle, so only center
            // and radius are written. Anything else writes an options block that keeps the axes
            // and trim parameters, since the short form would lose the trim.
            if (Accuracy.EqualDoubles(curve.Interval.Span, 2 * Math.PI) && curve.StartPoint == curve.EndPoint)
            {
                stringBuilder.AppendLine($"result = SketchCircle.Create(origin, {ScriptingHelper.GenerateCodeForLength(circle.Radius)})");
            }
            else
            {
                stringBuilder.AppendLine("options = SketchCircleOptions()");
                stringBuilder.AppendLine($"options.DirX = {ScriptingHelper.GenerateCodeForParameter(circle.DirX)}");
                stringBuilder.AppendLine($"options.DirY = {ScriptingHelper.GenerateCodeForParameter(circle.DirY)}");
                stringBuilder.AppendLine($"options.StartParam = {ScriptingHelper.GenerateCodeForParameter(circleStartParam)}");
                stringBuilder.AppendLine($"options.EndParam = {ScriptingHelper.GenerateCodeForParameter(circleEndParam)}");
                stringBuilder.AppendLine($"result = SketchCircle.Create(origin, options, {ScriptingHelper.GenerateCodeForLength(circle.Radius)})");
            }
            return stringBuilder.ToString();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Creates a sketch circle centered at the specified point on the specified sketch plane.
        /// </summary>
        /// <param name="center">An existing point indicating the center of the sketch circle.</param>
        /// <param name="radius">The radius of the circle.</param>
        /// <param name="sketchPlane">The plane of the sketch in which to create the circle. Place it relative to the global frame.</param>
        public static SketchCurveResult Create(Point center, double radius, Plane sketchPlane = null)
        {
            // A radius equal to zero within tolerance yields a failed result rather than an
            // exception.
            if (Accuracy.EqualDoubles(radius, 0.0))
            {
                return new SketchCurveResult(false, null);
            }
            // Plane fallback order: the caller's plane, then the active section plane, then a
            // plane fitted through the center alone.
            if (sketchPlane == null)
            {
                sketchPlane = Plane.Wrap(InteractionWindow.ActiveWindow.SectionPlane);
            }
            if (sketchPlane == null)
            {
                sketchPlane = ScriptSketchHelper.SketchPlaneFromPoints(new List<Point>{center}, false);
            }
            // The center must lie in the plane, because the circle's frame takes only its normal
            // (DirZ) from the plane and keeps the center unchanged.
            if (!sketchPlane.ContainsPoint(center))
            {
                throw new ArgumentException("Parameter \"sketchPlane\" must contain point \"center\"");
            }
            return Create(Circle.Create(Frame.Create(center, sketchPlane.Frame.DirZ), radius), sketchPlane);
        }
        /// <summary>
        /// Creates a sketch circle with the specified center on the current sketching plane.
        /// </summary>
        /// <param name="center">A point indicating the location of the center of the circle.</param>
        /// <param name="radius">The radius of the circle.</param>
        public static SketchCurveResult Create(Point2D center, double radius)
        {
            // A radius equal to zero within tolerance yields a failed result rather than an
            // exception.
            if (Accuracy.EqualDoubles(radius, 0.0))
            {
                return new SketchCurveResult(false, null);
            }

            // With no active section plane the UV center has no meaning, so this throws rather
            // than guessing a plane.
            IPlane currentSketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (currentSketchPlane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }
            Point3D centerPoint = currentSketchPlane.Evaluate(new ParamUV(center.X, center.Y)).Point;
            ModifiedCurveTable curveTable = new ModifiedCurveTable();
            // Added under a null key, so the command treats it as a new curve rather than a change
            // to an existing one.
            curveTable.Add(null, TrimmedCurve.Create(new OblaLio.Geometry.Circle(centerPoint, currentSketchPlane.DirZ, radius)));
            SketchCurveModificationCommandInitializer creator = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.AutomaticFillet, false, curveTable);
            return new SketchCurveResult(creator.Execute(), creator.CreatedOrModifiedCurves);
        }
        /// <summary>
        /// Creates a sketch circle whose center is at the specified point on the current sketch plane. <para>This member
        /// was added in version 17.0.</para>
        /// </summary>
        /// <param name="center">
        /// Identifies the location of the center of the circle, relative to the current sketch plane.
        /// </param>
        /// <param name="options">
        /// Additional information needed to create the circle, such as the vector direction of the circle and the starting
        /// and ending parameter. If null, default circle options are used.
        /// </param>
        /// <param name="radius">The radius of the circle.</param>
        /// <returns>The result of creating the circle.</returns>
        public static SketchCurveResult Create(Point2D center, SketchCircleOptions options, double radius)
        {
            // A radius equal to zero within tolerance yields a failed result rather than an
            // exception.
            if (Accuracy.EqualDoubles(radius, 0.0))
            {
                return new SketchCurveResult(false, null);
            }
            IPlane currentSketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            if (currentSketchPlane == null)
            {
                throw new ArgumentException("Must have an active sketch plane");
            }
            Point3D centerPoint = currentSketchPlane.Evaluate(new ParamUV(center.X, center.Y)).Point;
            // A null options argument means default axes and trim parameters.
            if (options == null)
            {
                options = new SketchCircleOptions();
            }
            ModifiedCurveTable curveTable = new ModifiedCurveTable();
            // The circle's axes come from options.DirX and DirY, and the trim interval from
            // StartParam to EndParam in that circle's angular parameter.
            curveTable.Add(null, TrimmedCurve.Create(new OblaLio.Geometry.Circle(centerPoint, Direction.Unwrap("dir", options.DirX), Direction.Unwrap("dir", options.DirY), radius), new Interval(options.StartParam, options.EndParam)));
            SketchCurveModificationCommandInitializer creator = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.AutomaticFillet, false, curveTable);
            return new SketchCurveResult(creator.Execute(), creator.CreatedOrModifiedCurves);
        }
        /// <summary>
        /// Creates a circle given a OblaLio API Circle object and, optionally, a sketch plane to associate the circle with. If a sketch plane is not
        /// provided, the plane of the circle is used.
        /// </summary>
        /// <param name="circle">The circle to create.</param>
        /// <param name="sketchPlane">The plane of the sketch in which to create the circle. Place it relative to the global frame.</param>
        public static SketchCurveResult Create(Circle circle, Plane sketchPlane = null)
        {
            // Puts the view into sketch mode on the given plane, or on the circle's own plane when
            // none is given, before the curve is added.
            ViewHelper.SetViewMode((OblaLio.Api.V23.InteractionMode.Sketch), sketchPlane ?? circle.Plane);
            ModifiedCurveTable curveTable = new ModifiedCurveTable();
            curveTable.Add(null, TrimmedCurve.Create(Circle.Unwrap("circle", circle)));
            SketchCurveModificationCommandInitializer creator = new SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, SketchCommandType.AutomaticFillet, false, curveTable);
            return new SketchCurveResult(creator.Execute(), creator.CreatedOrModifiedCurves);
        }
        #endregion
    }
}
