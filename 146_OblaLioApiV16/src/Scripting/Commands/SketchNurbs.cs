using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <summary>
    /// The script of a recorded spline (as V17's SketchNurbs writes it): the spline tool's points
    /// and guides when the tool is active, else the recorded spline's fit points in the plane.
    /// </summary>
    public class SketchNurbs
    {
        internal static string GenerateScriptSpline(IGenerateCurveScript generator)
        {
            // With the spline tool active, its selected points (and guides, if any) are scripted;
            // a tool without points gives no script.
            var currentTool = InteractionWindow.ActiveWindow.ActiveTool as IHasCommandInitializerData;
            if (currentTool != null)
            {
                dynamic points = ((dynamic)currentTool.GetData()).Points;
                if (points == null)
                    return null;

                var sb = new StringBuilder();
                sb.AppendFormat("points = {0}\n", (string)ScriptingHelper.GenerateSelection(points));
                var guides = ((dynamic)currentTool.GetData()).Guides as IList<IGeometric>;
                if (guides != null && guides.Any())
                {
                    sb.AppendFormat("tangents = {0}\n", ScriptingHelper.GenerateSelection(guides.Cast<IEvaluation>()));
                    sb.AppendFormat("result = SketchNurbs.Create(points, tangents)\n");
                }
                else
                {
                    sb.AppendFormat("result = SketchNurbs.Create(points)\n");
                }
                return sb.ToString();
            }

            // Otherwise the first recorded spline is written by its fit points in the section
            // plane's UV, closed as the spline is.
            var splineCurve = generator.Table.Values.First().Curve as OblaLio.Modeler.SplineCurve;
            if (splineCurve == null)
                return null;
            var plane = InteractionWindow.ActiveWindow.SectionPlane;
            var script = new StringBuilder();
            script.AppendLine("points = List[Point2D]()");
            foreach (var point in splineCurve.GetPoints())
            {
                var param = plane.ProjectPoint(point).Param;
                script.AppendLine(string.Format("points.Add({0})", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param.U, param.V))));
            }
            script.AppendLine(string.Format("result = SketchNurbs.CreateFrom2DPoints({0}, points)",
                ScriptingHelper.GenerateCodeForParameter(splineCurve.GetSplineOptions().Periodic)));
            return script.ToString();
        }
    }
}
