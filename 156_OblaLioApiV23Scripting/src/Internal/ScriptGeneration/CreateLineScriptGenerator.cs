/*
 * Records line creation as a SketchLine.Create call in one of three forms: centerline with four
 * arguments, construction with three, or a plain line with two. The active window's section mode
 * picks where the coordinates come from. In Sketch mode the initializer's vertices are written
 * directly, or as selection points when both ends are bound to targets. In any other mode each
 * vertex is projected onto the window's section plane and written as a 2D point.
 */
using System.Text;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class CreateLineScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<CreateLineCommandInitializer>
    {
        public override string GenerateScript(CreateLineCommandInitializer initializer)
        {
            StringBuilder script = new StringBuilder();
            // Only the Sketch section mode uses the vertices as they are. Every other mode goes
            // through the plane projection below.
            if (InteractionWindow.ActiveWindow.SectionMode == SectionMode.Sketch)
            {
                // In other sketching commands, the ordering of the initializer properties differ for
                // XZ sketch commands, but here they do not apparently. Even though the order is the same,
                // at some point during command execution, the ModifyInitializer() function (inside the module)
                // gets overwritten to have the reversed order for sketch commands in the XZ plane. Strange....
                if (initializer.CenterLine && initializer.IsConstruction || initializer.CenterLine)
                {
                    script.AppendLine(string.Format("midPoint = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.StartVertex)));
                    script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.EndVertex)));
                    script.AppendLine(string.Format("isConstruction = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.IsConstruction)));
                    script.AppendLine(string.Format("centerline = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.CenterLine)));
                    script.AppendLine("result = SketchLine.Create(midPoint, end, isConstruction, centerline)");
                }
                else if (initializer.IsConstruction)
                {
                    // Both StartPoint and EndPoint must be non-empty to record ends tied to
                    // existing targets. If either is empty, both ends fall back to raw vertex
                    // parameters.
                    if (!initializer.StartPoint.IsEmpty && !initializer.EndPoint.IsEmpty)
                    {
                        script.AppendLine(string.Format("start = {0}", ScriptingHelper.GenerateSelectionPoint(initializer.StartPoint.Target, initializer.StartVertex)));
                        script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateSelectionPoint(initializer.EndPoint.Target, initializer.EndVertex)));
                    }
                    else
                    {
                        // End is defined before start here, but the call passes the variables by
                        // name, so the argument order of Create stays the same.
                        script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.EndVertex)));
                        script.AppendLine(string.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.StartVertex)));
                    }
                    // IsConstruction is always true in this branch, so the recorded flag is the
                    // literal true.
                    script.AppendLine(string.Format("isConstruction = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.IsConstruction)));
                    script.AppendLine("result = SketchLine.Create(start, end, isConstruction)");
                }
                else
                {
                    // This uses the same target-or-vertex choice as the construction branch, but
                    // the resulting call takes no construction flag.
                    if (!initializer.StartPoint.IsEmpty && !initializer.EndPoint.IsEmpty)
                    {
                        script.AppendLine(string.Format("start = {0}", ScriptingHelper.GenerateSelectionPoint(initializer.StartPoint.Target, initializer.StartVertex)));
                        script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateSelectionPoint(initializer.EndPoint.Target, initializer.EndVertex)));
                    }
                    else
                    {
                        script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.EndVertex)));
                        script.AppendLine(string.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.StartVertex)));
                    }
                    script.AppendLine("result = SketchLine.Create(start, end)");
                }
            }
            else
            { // Lines can be drawn on faces & planes, in either sketching mode.
                // The section plane is read from the active window at generation time, so the
                // recorded coordinates depend on which plane is current then.
                IPlane plane = InteractionWindow.ActiveWindow.SectionPlane;
                // ProjectPoint maps the 3D vertex onto the plane and keeps only its UV parameters.
                // For example, a vertex that projects to U 0.02 and V 0.01 becomes
                // Point2D.Create(0.02, 0.01).
                ParamUV pointStart = plane.ProjectPoint(initializer.StartVertex).Param;
                ParamUV pointEnd = plane.ProjectPoint(initializer.EndVertex).Param;
                // As in Sketch mode, this reduces to CenterLine alone. Outside Sketch mode
                // StartPoint and EndPoint are never consulted, even in the construction and plain
                // branches.
                if (initializer.CenterLine && initializer.IsConstruction || initializer.CenterLine)
                {
                    script.AppendLine(string.Format("midPoint = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(pointStart.U, pointStart.V))));
                    script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(pointEnd.U, pointEnd.V))));
                    script.AppendLine(string.Format("isConstruction = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.IsConstruction)));
                    script.AppendLine(string.Format("centerline = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.CenterLine)));
                    script.AppendLine("result = SketchLine.Create(midPoint, end, isConstruction, centerline)");
                }
                else if (initializer.IsConstruction)
                {
                    script.AppendLine(string.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(pointStart.U, pointStart.V))));
                    script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(pointEnd.U, pointEnd.V))));
                    script.AppendLine(string.Format("isConstruction = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.IsConstruction)));
                    script.AppendLine("result = SketchLine.Create(start, end, isConstruction)");
                }
                else
                {
                    script.AppendLine(string.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(pointStart.U, pointStart.V))));
                    script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter(Point2D.Create(pointEnd.U, pointEnd.V))));
                    script.AppendLine("result = SketchLine.Create(start, end)");
                }
            }
            return script.ToString();
        }
    }
}
