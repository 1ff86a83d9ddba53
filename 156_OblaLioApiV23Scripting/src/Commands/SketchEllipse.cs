/*
 * Creates a sketch ellipse from a center point, two axis directions and two radii. Each direction
 * is unwrapped and scaled into an axis vector. The view is then switched to design mode on a plane
 * through the center spanned by the two directions. Finally an ellipse-creation command runs in
 * the active window with the two axis vectors and the center.
 */
using System.Collections.Generic;
using System.IO;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Point = OblaLio.Api.V23.Geometry.Point;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class SketchEllipse
    {
        private SketchEllipse() { }

        [ValueParameter("majorRadius", ScriptValueType.Length, double.MinValue, double.MaxValue, true,
                                                "ScriptmajorRadius")]
        [ValueParameter("minorRadius", ScriptValueType.Length, double.MinValue, double.MaxValue, true,
                                                "ScriptMinorRadius")]
        [LocalizedParameter("center", "ScriptCenter")]
        [LocalizedParameter("majorDir", "ScriptMajorDir")]
        [LocalizedParameter("minorDir", "ScriptMinorDir")]
        public static SketchCurveResult Create(Point center, OblaLio.Api.V23.Geometry.Direction majorDir, OblaLio.Api.V23.Geometry.Direction minorDir, double majorRadius, double minorRadius)
        {
            Point.Unwrap("point", center);
            OblaLio.Geometry.Direction majorEdgeDir = OblaLio.Api.V23.Geometry.Direction.Unwrap("dir", majorDir);
            OblaLio.Geometry.Direction minorEdgeDir = OblaLio.Api.V23.Geometry.Direction.Unwrap("dir", minorDir);

            // The radius scales the direction's unit vector, so a majorRadius of 3 along X gives
            // the axis (3, 0, 0); a negative radius points the axis the opposite way.
            var majorAxis = majorEdgeDir.UnitVector * majorRadius;
            var minorAxis = minorEdgeDir.UnitVector * minorRadius;

            // The sketch plane is set before the command is built, using a frame at the center
            // whose axes follow majorDir and minorDir.
            Helpers.ViewHelper.SetViewMode(InteractionMode.Design, OblaLio.Api.V23.Geometry.Plane.Create(OblaLio.Api.V23.Geometry.Frame.Create(center,
                        majorDir, minorDir)));

            CreateEllipseCommandInitializer initializer = new CreateEllipseCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                                                                                              InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                                                                                              majorAxis, minorAxis, new Point3D(center.X, center.Y, center.Z));
            bool result = initializer.Execute();
            ICollection<ISketchCurve> createdCurves = initializer.CreatedOrModifiedCurves;
            // Reports failure when Execute returns false or the command yields no curve
            // collection.
            return new SketchCurveResult(result && createdCurves != null, createdCurves);
        }
    }
}
