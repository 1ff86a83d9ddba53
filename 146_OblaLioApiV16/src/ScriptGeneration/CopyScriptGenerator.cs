/*
 * Produces a one-line script that copies the initializer's selection to the clipboard, with the
 * selection formatted inline as the argument of Copy.ToClipboard.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class CopyScriptGenerator : ScriptGenerator<CopyToClipboardCommandInitializer>
    {
        public override string GenerateScript(CopyToClipboardCommandInitializer initializer)
        {
            return string.Format("result = Copy.ToClipboard({0})\n", ScriptingHelper.GenerateSelection(initializer.Selection));
        }
    }
}
