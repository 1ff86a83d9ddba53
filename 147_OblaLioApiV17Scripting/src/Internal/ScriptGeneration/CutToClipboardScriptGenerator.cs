/*
 * Builds a two-line cut script across two calls: GeneratePreScript writes the selection assignment
 * into a shared builder, and GenerateScript adds the cut call, returns the text and empties the
 * builder.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class CutToClipboardScriptGenerator : ScriptGenerator<CutToClipboardCommandInitializer>
    {
        /// <summary>
        /// Carries lines from GeneratePreScript to GenerateScript, so the pre-script step must run
        /// first for the script to define selection.
        /// </summary>
        private StringBuilder commandString = new StringBuilder();

        public override void GeneratePreScript(CutToClipboardCommandInitializer initializer)
        {
            commandString.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.ToDelete));
        }

        public override string GenerateScript(CutToClipboardCommandInitializer initializer)
        {
            commandString.AppendFormat("result = Cut.ToClipboard(selection)\n");
            string finalResult = commandString.ToString();
            // Cleared after reading so the next command's script does not begin with these lines.
            commandString.Clear();
            return finalResult;

        }
    }
}
