/*
 * Records a sweep arc as script text. It projects the center and the two arc points onto the
 * active window's section plane and writes their U,V values as 2D points. The clockwise flag and a
 * SketchArc.CreateSweepArc call that reads those four variables follow.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.UserInterface;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class CreateSweepArcScriptGenerator : ScriptGenerator<OblaLio.Commands.CreateSweepArcCommandInitializer>
    {
        public override string GenerateScript(OblaLio.Commands.CreateSweepArcCommandInitializer initializer)
        {
            var script = new StringBuilder();
            var sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            Point3D centerOfArc = initializer.CenterPoint;
            Point3D pointOnArc1 = initializer.Point1;
            Point3D pointOnArc2 = initializer.Point2;
            // Every point is projected onto the section plane, with no separate 3D branch, so only
            // the in-plane U,V position of each point reaches the script.
            var param2DOfVertex1 = sketchPlane.ProjectPoint(pointOnArc1).Param;
            var param2DOfVertex2 = sketchPlane.ProjectPoint(pointOnArc2).Param;
            // The third projection is the arc center, which is written first as origin.
            var param2DOfVertex3 = sketchPlane.ProjectPoint(centerOfArc).Param;
            script.AppendLine(string.Format("origin = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param2DOfVertex3.U, param2DOfVertex3.V))));
            script.AppendLine(string.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param2DOfVertex1.U, param2DOfVertex1.V))));
            script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param2DOfVertex2.U, param2DOfVertex2.V))));
            script.AppendLine(string.Format("senseClockWise = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.ClockWise)));
            script.AppendLine("result = SketchArc.CreateSweepArc(origin, start, end, senseClockWise)");
            return script.ToString();
        }
    }
}
