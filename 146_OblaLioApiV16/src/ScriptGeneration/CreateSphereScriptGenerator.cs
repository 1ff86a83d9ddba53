/*
 * Turns a sketch-sphere command's inputs into one script line that calls SphereBody.Create with
 * the start point, the first end point and the extrude mode, each rendered by ScriptingHelper, and
 * ends it with a newline.
 */
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class CreateSphereScriptGenerator : ScriptGenerator<SketchSphereCommandInitializer>
    {
        public override string GenerateScript(SketchSphereCommandInitializer initializer)
        {
            var script = string.Format(
                "SphereBody.Create({0}, {1}, {2})",
                ScriptingHelper.GenerateCodeForParameter(initializer.StartPoint),
                ScriptingHelper.GenerateCodeForParameter(initializer.EndPoint1),
                ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeMode)) + "\n";
            return script;
        }
    }
}
