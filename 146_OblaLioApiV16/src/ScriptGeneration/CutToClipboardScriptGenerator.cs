/*
 * Records a cut-to-clipboard command in two steps that share one builder: the pre-script appends
 * the selection assignment, and the script step appends the Cut call, returns the accumulated text
 * and clears the builder. The pre-script must run first so that the variable selection is defined,
 * and the clear keeps the lines of one command out of the next.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class CutToClipboardScriptGenerator : ScriptGenerator<CutToClipboardCommandInitializer>
    {
        private StringBuilder commandString = new StringBuilder();

        public override void GeneratePreScript(CutToClipboardCommandInitializer initializer)
        {
            commandString.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.ToDelete));
        }

        public override string GenerateScript(CutToClipboardCommandInitializer initializer)
        {
            commandString.AppendFormat("result = Cut.ToClipboard(selection)\n");

            string result = commandString.ToString();
            commandString.Clear();
            return result;
        }
    }
}
