/*
 * Turns a copy command into one script line that passes the command's selection to
 * Copy.ToClipboard and stores the outcome in result.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class CopyScriptGenerator : ScriptGenerator<CopyToClipboardCommandInitializer>
    {
        public override string GenerateScript(CopyToClipboardCommandInitializer initializer)
        {
            return string.Format("result = Copy.ToClipboard({0})\n", ScriptingHelper.GenerateSelection(initializer.Selection));
        }
    }
}
