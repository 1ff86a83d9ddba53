/*
 * Builds a two-line IronPython script from the initializer's blocking selection: it stores the
 * selection text in blockings, then calls SolidifyBlocking.Execute on it and keeps the output in
 * result.
 */
using System.Text;
using OblaLio.Api.Scripting;   // For ScriptGenerator
using OblaLio.Commands;        // For Convert2DTo3DCommandInitializer

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// Generates the script for the SolidifyBlocking command.
    /// </summary>
    public class SolidifyBlockingScriptGenerator : ScriptGenerator<Convert2DTo3DCommandInitializer>
    {
        public override string GenerateScript(Convert2DTo3DCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // This must stay before the Execute line, and the name blockings must match its
            // argument, or the script refers to an undefined variable.
            sb.AppendLine("blockings = " + initializer.BlockingSelection.GenerateSelection(false));
            sb.AppendLine("result = SolidifyBlocking.Execute(blockings)");
            return sb.ToString();
        }
    }
}
