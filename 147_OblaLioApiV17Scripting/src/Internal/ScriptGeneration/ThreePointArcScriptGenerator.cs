/*
 * Records a three-point arc by projecting the first three vertices onto the active window's
 * section plane and writing them as 2D point1, point2 and point3 for SketchArc.Create3PointArc.
 */
using System.Text;
using OblaLio.Api.V17.Scripting.Commands;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class ThreePointArcScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<ThreePointArcCommandInitializer>
    {
        public override string GenerateScript(ThreePointArcCommandInitializer initializer)
        {
            var sb = new StringBuilder();

            var sectionPlane = InteractionWindow.ActiveWindow.SectionPlane;
            // Vertices must hold at least three points; only indexes 0 to 2 are read, in start,
            // middle, end order.
            Point3D start = initializer.Vertices[0];
            Point3D mid = initializer.Vertices[1];
            Point3D end = initializer.Vertices[2];

            ParamUV uv0 = sectionPlane.ProjectPoint(start).Param;
            ParamUV uv1 = sectionPlane.ProjectPoint(mid).Param;
            ParamUV uv2 = sectionPlane.ProjectPoint(end).Param;

            sb.AppendLine($"point1 = {ScriptingHelper.GenerateCodeForParameter(Point2D.Create(uv0.U, uv0.V))}");
            sb.AppendLine($"point2 = {ScriptingHelper.GenerateCodeForParameter(Point2D.Create(uv1.U, uv1.V))}");
            sb.AppendLine($"point3 = {ScriptingHelper.GenerateCodeForParameter(Point2D.Create(uv2.U, uv2.V))}");

            sb.AppendLine("result = SketchArc.Create3PointArc(point1, point2, point3)");

            return sb.ToString();
        }
    }
}
