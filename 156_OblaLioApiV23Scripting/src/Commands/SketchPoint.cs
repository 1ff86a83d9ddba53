/*
 * Turns a recorded point curve into replayable script text, and provides the two
 * SketchPoint.Create overloads that such script calls. GenerateScriptPoint reads the first curve
 * in the generator table and writes either a 3D point or a UV point, depending on the active
 * window's section mode. Both Create overloads wrap the location in a point curve trimmed to the
 * interval 0 to 1. They place it in a modified-curve table under a null key and run a point sketch
 * command on the active window's root context. They return that command's success flag and created
 * curves.
 */
using System;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Scripting;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V23;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class SketchPoint
    {
        internal static string GenerateScriptPoint(IGenerateCurveScript generator)
        {
			// Only the first table entry is read. A curve that is not a point curve yields null,
			// so no script is produced for it.
			var point = generator.Table.Values.First().Curve as OblaLio.Geometry.IPointCurve;
            if (point == null)
                return null;

            StringBuilder builder = new StringBuilder();

			// Outside Plane section mode the 3D origin is written out. In Plane mode the origin is
			// projected onto the section plane and written as a UV point, so the script replays
			// through Create(Point2D).
			if (OblaLio.UserInterface.InteractionWindow.ActiveWindow.SectionMode != OblaLio.UserInterface.SectionMode.Plane)
            {
                builder.AppendLine(String.Format("point = {0}", ScriptingHelper.GenerateCodeForParameter(point.Origin)));
                builder.AppendLine("result = SketchPoint.Create(point)");
            }
            else
            {
				// ProjectPoint gives the point's UV parameters on the section plane, which
				// Create(Point2D) later turns back into a 3D point through plane.Evaluate.
				var planePoint = OblaLio.UserInterface.InteractionWindow.ActiveWindow.SectionPlane.ProjectPoint(point.Origin).Param;
                builder.AppendLine(String.Format("point = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(planePoint.U, planePoint.V))));
                builder.AppendLine("result = SketchPoint.Create(point)");
            }

            return builder.ToString();
        }

        [LocalizedParameter("point", "ScriptPoint")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.SketchCurveResult Create(OblaLio.Api.V23.Geometry.Point point)
        {
            // A sketch plane is derived from this single point before the command runs.
            ScriptSketchHelper.SketchPlaneFromPoints(new List<OblaLio.Api.V23.Geometry.Point> { point }, true);
			var modifiedCurveTable = new OblaLio.Sketch.ModifiedCurveTable { { null, new OblaLio.Geometry.TrimmedCurve(new OblaLio.Geometry.PointGeometryCurve(OblaLio.Api.V23.Geometry.Point.Unwrap("point", point)), new OblaLio.Geometry.Interval(0, 1)) } };
			var initializer = new OblaLio.Commands.SketchCurveModificationCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, OblaLio.Commands.SketchCommandType.Point, false, modifiedCurveTable);
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }

        [LocalizedParameter("point2d", "ScriptPoint2d")]
        public static OblaLio.Api.V23.Scripting.Commands.CommandResults.SketchCurveResult Create(Point2D point2d)
        {
			var plane = OblaLio.UserInterface.InteractionWindow.ActiveWindow.SectionPlane;
            if (plane == null)
                throw new ArgumentException("Must have an active sketch plane");

			// Constraint sketching is started only when no datum is active for sketching, so an
			// existing sketching datum is kept.
			if (OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveDatumForSketching == null)
                global::OblaLio.Api.V23.Scripting.Helpers.SketchHelper.StartConstraintSketching();

            // X maps to U and Y maps to V on the section plane; for example, (2, 3) is evaluated
            // at U=2, V=3.
            var point = plane.Evaluate(new OblaLio.Geometry.ParamUV(point2d.X, point2d.Y)).Point;
			var modifiedCurveTable = new OblaLio.Sketch.ModifiedCurveTable { { null, new OblaLio.Geometry.TrimmedCurve(new OblaLio.Geometry.PointGeometryCurve(point), new OblaLio.Geometry.Interval(0, 1)) } };
			var initializer = new OblaLio.Commands.SketchCurveModificationCommandInitializer(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext, OblaLio.Commands.SketchCommandType.Point, false, modifiedCurveTable);
            return new OblaLio.Api.V23.Scripting.Commands.CommandResults.SketchCurveResult(initializer.Execute(), initializer.CreatedOrModifiedCurves);
        }
    }
}
