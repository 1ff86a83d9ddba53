/*
 * Records a sweep arc as script. The center and the two arc points are projected onto the active
 * window's section plane, written as 2D origin, start and end variables along with the clockwise
 * flag, and passed to SketchArc.CreateSweepArc.
 */
using System.Text;
using OblaLio.Api.V17.Scripting.Commands;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class CreateSweepArcScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<CreateSweepArcCommandInitializer>
    {
        public override string GenerateScript(CreateSweepArcCommandInitializer initializer)
        {
            var sb = new StringBuilder();

            var sectionPlane = InteractionWindow.ActiveWindow.SectionPlane;
            Point3D centerPoint = initializer.CenterPoint;
            Point3D point1 = initializer.Point1;
            Point3D point2 = initializer.Point2;

            // Point1 gives the start, point2 the end and the center point the origin; the uv
            // indices follow this projection order, not the order of the variables written below.
            ParamUV uv0 = sectionPlane.ProjectPoint(point1).Param;
            ParamUV uv1 = sectionPlane.ProjectPoint(point2).Param;
            ParamUV uv2 = sectionPlane.ProjectPoint(centerPoint).Param;

            // origin: the center of the arc
            sb.AppendLine($"origin = {ScriptingHelper.GenerateCodeForParameter(Point2D.Create(uv2.U, uv2.V))}");

            // start: the start point of the arc
            sb.AppendLine($"start = {ScriptingHelper.GenerateCodeForParameter(Point2D.Create(uv0.U, uv0.V))}");

            // end: the end point of the arc
            sb.AppendLine($"end = {ScriptingHelper.GenerateCodeForParameter(Point2D.Create(uv1.U, uv1.V))}");

            // clock wise or anti-clock wise
            sb.AppendLine($"senseClockWise = {ScriptingHelper.GenerateCodeForParameter(initializer.ClockWise)}");

            sb.AppendLine("result = SketchArc.CreateSweepArc(origin, start, end, senseClockWise)");

            return sb.ToString();
        }
    }
}
