/*
 * Turns a three-point cylinder command's inputs into one CylinderBody.Create script line and ends
 * it with a newline. The start point, first end point, drag point and extrude mode are rendered by
 * ScriptingHelper in that order, which matches placeholders {0} to {3}.
 */
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class CylinderScriptGenerator : ScriptGenerator<Sketch3PointCylinderCommandInitializer>
    {
        public override string GenerateScript(Sketch3PointCylinderCommandInitializer initializer)
        {
            var script = string.Format(
                    "CylinderBody.Create({0}, {1}, {2}, {3})",
                    ScriptingHelper.GenerateCodeForParameter(initializer.StartPoint),
                    ScriptingHelper.GenerateCodeForParameter(initializer.EndPoint1),
                    ScriptingHelper.GenerateCodeForParameter(initializer.DragPoint),
                    ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeMode)) + "\n";
            return script;
        }
    }
}
