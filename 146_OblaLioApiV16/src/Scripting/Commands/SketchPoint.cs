/*
 * Records and replays the sketching of a single point. GenerateScriptPoint writes a
 * SketchPoint.Create call whose argument is a 3D point or, in a section view, a Point2D on the
 * section plane. The two Create overloads accept exactly those forms. Each wraps the point in a
 * PointGeometryCurve trimmed to [0, 1] and commits it as a SketchPoint command in the active
 * window's root context.
 */
namespace OblaLio.Api.V16.Scripting.Commands
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    using OblaLio.Api.V16.Geometry;
    using OblaLio.Api.V16.ScriptGeneration;
    using OblaLio.Api.V16.Scripting.Internal;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Sketch;
    using OblaLio.UserInterface;

    using Point = OblaLio.Api.V16.Geometry.Point;

    public class SketchPoint
    {
        internal static string GenerateScriptPoint(IGenerateCurveScript generator)
        {
            // Only the first table entry is read. If it is not a point curve, the method returns
            // null and writes no script.
            var point = generator.Table.Values.First().Curve as IPointCurve;
            if (point == null)
                return null;

            var text = new StringBuilder();
            // Outside a section view there is no section plane, so the point is written as a 3D
            // point, as SketchRectangle does.
            if (OblaLio.UserInterface.InteractionWindow.ActiveWindow.SectionMode != OblaLio.UserInterface.SectionMode.SectionView)
            {
                text.AppendLine(string.Format("point = {0}", ScriptingHelper.GenerateCodeForParameter(point.Origin)));
                text.AppendLine("result = SketchPoint.Create(point)");
                return text.ToString();
            }

            // In a section view the point is written as (U, V) on the section plane, so replay
            // needs the same plane active.
            var site_param = (Window.Unwrap("Window", Window.ActiveWindow).SectionPlane.ProjectPoint(point.Origin).Param);

            // The U and V of the projection are the coordinates that the Point2D overload
            // evaluates back on the section plane.
            text.AppendLine(string.Format("point = {0}", Point2D.Create(site_param.U, site_param.V).GenerateCodeForParameter()));
            text.AppendLine("result = SketchPoint.Create(point)");
            return text.ToString();
        }

        /// <summary>
        /// Unlike the Point2D overload, this form needs no active section plane, because the point
        /// is already in 3D.
        /// </summary>
        public static Commands.CommandResults.SketchCurveResult Create(Point point)
        {
            ScriptSketchHelper.SketchPlaneFromPoints(new List<Point>()
            {
                point
            }, true);
            var table = new ModifiedCurveTable();
            // The point is stored as a TrimmedCurve over [0, 1] on a PointGeometryCurve, so it
            // goes through the same curve table and command as other sketch curves.
            table.Add(null, new OblaLio.Geometry.TrimmedCurve(new PointGeometryCurve(point.Unwrap("point")), new OblaLio.Geometry.Interval(0, 1)));

            var initializer = new SketchCurveModificationCommandInitializer(Window.Unwrap("Window", Window.ActiveWindow).RootContext, SketchCommandType.SketchPoint, false, table, null);
            return new Commands.CommandResults.SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }

        public static Commands.CommandResults.SketchCurveResult Create(Point2D point2d)
        {
            var site = Window.Unwrap("Window", Window.ActiveWindow).SectionPlane;
            // Throws when no section plane is active. Otherwise (X, Y) is evaluated as (U, V) on
            // that plane, the inverse of the projection used when recording.
            if (site == null)
                throw new System.ArgumentException("Must have an active sketch plane");
            var point = site.Evaluate(new ParamUV(point2d.X, point2d.Y)).Point;
            var table = new ModifiedCurveTable();
            table.Add(null, new OblaLio.Geometry.TrimmedCurve(new PointGeometryCurve(point), new OblaLio.Geometry.Interval(0, 1)));

            var initializer = new SketchCurveModificationCommandInitializer(Window.Unwrap("Window", Window.ActiveWindow).RootContext, SketchCommandType.SketchPoint, false, table, null);
            return new Commands.CommandResults.SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }
    }
}
