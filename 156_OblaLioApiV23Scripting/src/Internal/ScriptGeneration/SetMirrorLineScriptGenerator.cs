/*
 * Records setting a mirror line in two steps: UpdatePreScript caches the selection of the
 * command's items in a field, and GenerateScript later writes that cached selection plus a
 * SetMirrorLine call.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class SetMirrorLineScriptGenerator : ScriptGenerator<SetMirrorCommandScripter>
    {
        
        public override void UpdatePreScript(SetMirrorCommandScripter initializer)
        {
            _selection = ScriptingHelper.GenerateSelection(initializer.Evals);
        }

        public override string GenerateScript(SetMirrorCommandScripter initializer)
        {
            var sb = new StringBuilder();

            // If UpdatePreScript has not run on this instance, the field is null and nothing
            // follows the equals sign.
            sb.AppendLine($"selection = {_selection}");

            sb.AppendLine(
                $"result = SketchHelper.SetMirrorLine(selection, {ScriptingHelper.GenerateCodeForParameter(initializer.Enable)})\n");
            return sb.ToString();
        }

        private string _selection;
    }
}
