/*
 * Records a three-point circle as script text, using the initializer's first three vertices as the
 * points the circle passes through, in order. In Volume2d section mode, it writes selection points
 * against their picked targets when there are exactly three, and plain 3D points otherwise. Any
 * other mode projects the vertices onto the active window's section plane and writes 2D points
 * from their U,V parameters. Each path finishes with a SketchCircle.Create3PointCircle call on
 * point1, point2 and point3.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.UserInterface;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class ThreePointCircleScriptGenerator : ScriptGenerator<OblaLio.Commands.ThreePointCircleCommandInitializer>
    {
        public override string GenerateScript(OblaLio.Commands.ThreePointCircleCommandInitializer initializer)
        {
            var script = new StringBuilder();
            var sketchPlane = InteractionWindow.ActiveWindow.SectionPlane;
            // Indexes 0 to 2 are read directly, so the initializer must supply at least three
            // vertices.
            Point3D start = initializer.Vertices[0];
            Point3D end = initializer.Vertices[1];
            Point3D thru = initializer.Vertices[2];
            if (InteractionWindow.ActiveWindow.SectionMode == SectionMode.Volume2d)
            {
                var selectionPoints = initializer.SelectionPoints;
                // A null list or a count other than three, such as four selection points, switches
                // all three points to coordinates.
                if (selectionPoints != null && selectionPoints.Count == 3)
                {
                    // Selection point i is paired with vertex i, so both collections must list the
                    // points in the same order.
                    script.AppendLine(string.Format("point1 = {0}", ScriptingHelper.GenerateSelectionPoint(selectionPoints[0].Target, start)));
                    script.AppendLine(string.Format("point2 = {0}", ScriptingHelper.GenerateSelectionPoint(selectionPoints[1].Target, end)));
                    script.AppendLine(string.Format("point3 = {0}", ScriptingHelper.GenerateSelectionPoint(selectionPoints[2].Target, thru)));
                    script.AppendLine("result = SketchCircle.Create3PointCircle(point1, point2, point3)");
                }
                else
                {
                    script.AppendLine(string.Format("point1 = {0}", ScriptingHelper.GenerateCodeForParameter(start)));
                    script.AppendLine(string.Format("point2 = {0}", ScriptingHelper.GenerateCodeForParameter(end)));
                    script.AppendLine(string.Format("point3 = {0}", ScriptingHelper.GenerateCodeForParameter(thru)));
                    script.AppendLine("result = SketchCircle.Create3PointCircle(point1, point2, point3)");
                }
            }
            else
            {
                // The section plane is read in every mode but used only here, where each vertex's
                // U,V replaces its 3D position.
                var param2DOfVertex1 = sketchPlane.ProjectPoint(start).Param;
                var param2DOfVertex2 = sketchPlane.ProjectPoint(end).Param;
                var param2DOfVertex3 = sketchPlane.ProjectPoint(thru).Param;
                script.AppendLine(string.Format("point1 = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param2DOfVertex1.U, param2DOfVertex1.V))));
                script.AppendLine(string.Format("point2 = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param2DOfVertex2.U, param2DOfVertex2.V))));
                script.AppendLine(string.Format("point3 = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(param2DOfVertex3.U, param2DOfVertex3.V))));
                script.AppendLine("result = SketchCircle.Create3PointCircle(point1, point2, point3)");
            }

            return script.ToString();
        }
    }
}
