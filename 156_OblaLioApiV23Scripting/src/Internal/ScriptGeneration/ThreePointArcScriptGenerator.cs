/*
 * Records a three-point arc as script text from the initializer's first three vertices, read as
 * start, end and through point. In Volume2d section mode, it writes selection points tied to the
 * picked targets when exactly three selection points exist, and raw 3D points otherwise. In other
 * modes, it projects each vertex onto the active section plane and writes its U,V as a 2D point.
 * Every branch ends with the same Create3PointArc call over point1 to point3.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.UserInterface;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class ThreePointArcScriptGenerator : ScriptGenerator<OblaLio.Commands.ThreePointArcCommandInitializer>
    {
        public override string GenerateScript(OblaLio.Commands.ThreePointArcCommandInitializer initializer)
        {
            var script = new StringBuilder();
            var sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            // Vertices needs at least three entries; only indexes 0 to 2 are read.
            Point3D start = initializer.Vertices[0];
            Point3D end = initializer.Vertices[1];
            Point3D thru = initializer.Vertices[2];
            if (InteractionWindow.ActiveWindow.SectionMode == SectionMode.Volume2d)
            {
                var selectionPoints = initializer.SelectionPoints;
                // Any count other than three, for example two picks, falls back to raw coordinates
                // for all three points, so one script never mixes selections with coordinates.
                if (selectionPoints != null && selectionPoints.Count == 3)
                {
                    // Each selection pairs a target with the vertex at the same index, so
                    // SelectionPoints must be in the same order as Vertices.
                    script.AppendLine(string.Format("point1 = {0}", ScriptingHelper.GenerateSelectionPoint(selectionPoints[0].Target, start)));
                    script.AppendLine(string.Format("point2 = {0}", ScriptingHelper.GenerateSelectionPoint(selectionPoints[1].Target, end)));
                    script.AppendLine(string.Format("point3 = {0}", ScriptingHelper.GenerateSelectionPoint(selectionPoints[2].Target, thru)));
                    script.AppendLine("result = SketchArc.Create3PointArc(point1, point2, point3)");
                }
                else
                {
                    script.AppendLine(string.Format("point1 = {0}", ScriptingHelper.GenerateCodeForParameter(start)));
                    script.AppendLine(string.Format("point2 = {0}", ScriptingHelper.GenerateCodeForParameter(end)));
                    script.AppendLine(string.Format("point3 = {0}", ScriptingHelper.GenerateCodeForParameter(thru)));
                    script.AppendLine("result = SketchArc.Create3PointArc(point1, point2, point3)");
                }
            }
            else
            {
                // Only the U,V parameters of each projection are kept, so the out-of-plane part of
                // each vertex is not written.
                var param2DOfVertex1 = sketchPlane.ProjectPoint(start).Param;
                var param2DOfVertex2 = sketchPlane.ProjectPoint(end).Param;
                var param2DOfVertex3 = sketchPlane.ProjectPoint(thru).Param;
                script.AppendLine(string.Format("point1 = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param2DOfVertex1.U, param2DOfVertex1.V))));
                script.AppendLine(string.Format("point2 = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param2DOfVertex2.U, param2DOfVertex2.V))));
                script.AppendLine(string.Format("point3 = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param2DOfVertex3.U, param2DOfVertex3.V))));
                script.AppendLine("result = SketchArc.Create3PointArc(point1, point2, point3)");
            }

            return script.ToString();
        }
    }
}
