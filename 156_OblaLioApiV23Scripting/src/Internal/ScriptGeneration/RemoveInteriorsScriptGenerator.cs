/*
 * Records the remove-interiors sketch setting as a single SketchHelper.RemoveInteriors assignment
 * with a boolean literal and no trailing newline.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class RemoveInteriorsScriptGenerator : ScriptGenerator<RemoveInteriorsScripter>
    {
        public override string GenerateScript(RemoveInteriorsScripter initializer)
        {
            return $"SketchHelper.RemoveInteriors = {initializer.RemoveInteriors.GenerateCodeForBoolean()}";

        }
    }
}
