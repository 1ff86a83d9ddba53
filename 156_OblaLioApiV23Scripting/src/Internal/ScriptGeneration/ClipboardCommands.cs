/*
 * Produces script lines for paste and cut. Paste emits Copy.Execute on the recorded clipboard
 * selection when the record manager has one, and a plain Paste.FromClipboard otherwise. Cut writes
 * a selection line in GeneratePreScript and adds the Cut.ToClipboard call in GenerateScript, which
 * then empties its buffer.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class PasteFromClipboardScriptGenerator : ScriptGenerator<PasteFromClipboardCommandInitializer>
    {
        public override string GenerateScript(PasteFromClipboardCommandInitializer initializer)
        {
            // Use the recorded clipboard selection if we have one
            var clipboardSel = Session.Current.ScriptingContext.ScriptRecordManager.ClipboardSel;
            if (clipboardSel != null)
                return string.Format("result = Copy.Execute({0})\n", clipboardSel.GenerateSelection(false));
            return string.Format("result = Paste.FromClipboard()\n");
        }
    }

    public class CutToClipboardScriptGenerator : ScriptGenerator<CutToClipboardCommandInitializer>
    {
        /// <summary>
        /// Shared between the two overrides and cleared in GenerateScript, so each cut starts from
        /// an empty buffer.
        /// </summary>
        private readonly StringBuilder commandString = new StringBuilder();

        public override void GeneratePreScript(CutToClipboardCommandInitializer initializer)
        {
            commandString.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.ToDelete));
        }

        public override string GenerateScript(CutToClipboardCommandInitializer initializer)
        {
            commandString.AppendFormat("result = Cut.ToClipboard(selection)\n");
            string returnString = commandString.ToString();
            commandString.Clear();

            return returnString;
        }
    }
}
