/*
 * Emits one fixed line that calls Paste.FromClipboard and keeps its outcome in result; the
 * initializer is not read.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Scripting;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class PasteFromClipboardScriptGenerator : ScriptGenerator<PasteFromClipboardCommandInitializer>
    {
        public override string GenerateScript(PasteFromClipboardCommandInitializer initializer)
        {
            return string.Format("result = Paste.FromClipboard()\n");
        }
    }
}
