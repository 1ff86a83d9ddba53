/*
 * Produces the fixed one-line paste-from-clipboard script; the initializer is not read and the
 * call takes no arguments.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class PasteFromClipboardScriptGenerator : ScriptGenerator<PasteFromClipboardCommandInitializer>
    {
        public override string GenerateScript(PasteFromClipboardCommandInitializer initializer)
        {
            return string.Format("result = Paste.FromClipboard()\n");
        }
    }
}
