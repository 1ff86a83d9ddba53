/*
 * Turns ellipses into script text and back into sketch ellipses. GenerateEllipse reads the first
 * curve of a recorded table and writes script lines that call the Point2D overload of Create, with
 * the center and axis directions given in the active window's section-plane coordinates. Both
 * Create overloads build an ellipse and put it in a modified-curve table with no source curve.
 * They then run the sketch ellipse command in the active window's root context and return the
 * command's result together with the curves it created.
 */
using System;
using System.Linq;
using System.Text;
using OblaLio.Api.V16;
using OblaLio.Api.V16.Extensibility;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.V16.Scripting.Commands;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Geometry;
using DirectionUV = OblaLio.Api.V16.Geometry.DirectionUV;
using InteractionWindow = OblaLio.UserInterface.InteractionWindow;

namespace OblaLio.Api.V16.Scripting.Commands
{
    public class SketchEllipse
    {
        /// <summary>
        /// Only the first entry of the table is read, and a non-ellipse curve makes the method
        /// return null so callers can tell that no ellipse script was produced.
        /// </summary>
        internal static string GenerateEllipse(IGenerateCurveScript generator)
        {
            var ellipse = (generator.Table.Values.First().Curve as OblaLio.Geometry.Ellipse);
            if (ellipse == null)
                return null;
            // The section plane supplies the UV frame that the emitted Point2D and DirectionUV
            // values are measured in, so the generated call needs the same plane active when it
            // runs.
            var plane = InteractionWindow.ActiveWindow.SectionPlane;

            var builder = new StringBuilder();
            var projected = plane.ProjectPoint(ellipse.Origin);
            // Directions are projected onto a plane through the world origin with the section
            // normal, so only orientation is kept; projecting onto the section plane itself would
            // mix its origin offset into the vector.
            var projectedMajor = new OblaLio.Geometry.Plane(OblaLio.Geometry.Point3D.Origin,
                plane.DirZ).ProjectPoint(new OblaLio.Geometry.Point3D(ellipse.DirX.X, ellipse.DirX.Y, ellipse.DirX.Z));
            var projectedMinor = new OblaLio.Geometry.Plane(OblaLio.Geometry.Point3D.Origin,
                    plane.DirZ).ProjectPoint(new OblaLio.Geometry.Point3D(ellipse.DirY.X, ellipse.DirY.Y, ellipse.DirY.Z));

            // The output is four lines: the origin, majorDir and minorDir assignments, then a
            // Create call that references them, with both radii written through the length helper.
            builder.AppendLine(string.Format("origin = {0}",
                ScriptingHelper.GenerateCodeForParameter(Point2D.Create(projected.Param.U, projected.Param.V))));
            builder.AppendLine(string.Format("majorDir = {0}",
                ScriptingHelper.GenerateCodeForParameter(OblaLio.Api.V16.Geometry.DirectionUV.Create(projectedMajor.Param.U, projectedMajor.Param.V))));
            builder.AppendLine(string.Format("minorDir = {0}",
                ScriptingHelper.GenerateCodeForParameter(OblaLio.Api.V16.Geometry.DirectionUV.Create(projectedMinor.Param.U, projectedMinor.Param.V))));

            builder.AppendLine(string.Format("result = SketchEllipse.Create(origin, majorDir, minorDir, {0}, {1})",
                ScriptingHelper.GenerateCodeForLength(ellipse.MajorRadius),
                ScriptingHelper.GenerateCodeForLength(ellipse.MinorRadius)));
            return builder.ToString();
        }

        /// <summary>
        /// Builds the ellipse in model space from 3D inputs. Before running the command it sets the
        /// view to solid mode on a plane through center spanned by the two given directions.
        /// </summary>
        public static SketchCurveResult Create(Point center, OblaLio.Api.V16.Geometry.Direction majorDir, OblaLio.Api.V16.Geometry.Direction minorDir,
            double majorRadius, double minorRadius)
        {
            var centerInternal = Point.Unwrap("point", center);
            var dirMajorInternal = OblaLio.Api.V16.Geometry.Direction.Unwrap("dir", majorDir);
            var dirMinorInternal = OblaLio.Api.V16.Geometry.Direction.Unwrap("dir", minorDir);
            var ellipse = new OblaLio.Geometry.Ellipse
                (centerInternal,
                dirMajorInternal, 
                dirMinorInternal, 
                majorRadius, minorRadius);
            ViewHelper.SetViewMode(InteractionMode.Solid, OblaLio.Api.V16.Geometry.Plane.Create(Frame.Create(center, majorDir, minorDir)));

            // A null key marks the ellipse as a new curve instead of a replacement for an existing
            // sketch curve.
            OblaLio.Sketch.ModifiedCurveTable circles = new OblaLio.Sketch.ModifiedCurveTable();
            circles.Add((OblaLio.Sketch.ISketchCurve)null, (OblaLio.Geometry.ITrimmedCurve)OblaLio.Geometry.TrimmedCurve.Create((OblaLio.Geometry.ICurve)ellipse));

            OblaLio.Commands.SketchCurveModificationCommandInitializer initializer =
                new OblaLio.Commands.SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, OblaLio.Commands.SketchCommandType.Ellipse,
                false, circles, null);

            return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }
        /// <summary>
        /// This is the overload targeted by GenerateEllipse's script: the UV center and UV
        /// directions are mapped back to 3D on the active section plane.
        /// </summary>
        public static SketchCurveResult Create(Point2D center, DirectionUV majorDir, DirectionUV minorDir,
            double majorRadius, double minorRadius)
        {
            var plane = OblaLio.UserInterface.InteractionWindow.ActiveWindow.SectionPlane;
            // Without a section plane the UV inputs have no frame, so the call fails with
            // ArgumentException before any geometry is built.
            if (plane == null)
                throw new ArgumentException("Must have an active sketch plane");

            var centerPoint = plane.Evaluate(new OblaLio.Geometry.ParamUV(center.X, center.Y)).Point;
            // As in GenerateEllipse, evaluating UV values on a plane through the world origin
            // yields a vector relative to that origin rather than a point offset by the section
            // plane's origin.
            var spacePlane = new OblaLio.Geometry.Plane(OblaLio.Geometry.Point3D.Origin, plane.DirZ);
            var majorDirInternal = spacePlane.Evaluate(new OblaLio.Geometry.ParamUV(majorDir.U, majorDir.V)).Point;
            var minorDirInternal = spacePlane.Evaluate(new OblaLio.Geometry.ParamUV(minorDir.U, minorDir.V)).Point;

            var ellipse = new OblaLio.Geometry.Ellipse
                (centerPoint,
                new OblaLio.Geometry.Direction(majorDirInternal.X, majorDirInternal.Y, majorDirInternal.Z),
                new OblaLio.Geometry.Direction(minorDirInternal.X, minorDirInternal.Y, minorDirInternal.Z),
                majorRadius, minorRadius);

            OblaLio.Sketch.ModifiedCurveTable circles = new OblaLio.Sketch.ModifiedCurveTable();
            circles.Add((OblaLio.Sketch.ISketchCurve)null, (OblaLio.Geometry.ITrimmedCurve)OblaLio.Geometry.TrimmedCurve.Create((OblaLio.Geometry.ICurve)ellipse));

            OblaLio.Commands.SketchCurveModificationCommandInitializer initializer =
                new OblaLio.Commands.SketchCurveModificationCommandInitializer(InteractionWindow.ActiveWindow.RootContext, OblaLio.Commands.SketchCommandType.Ellipse,
                false, circles, null);

            return new SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }
    }
}
