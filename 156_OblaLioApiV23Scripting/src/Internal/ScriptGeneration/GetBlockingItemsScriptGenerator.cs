using System.Text;
using OblaLio.Api.Scripting;   // For ScriptGenerator
using OblaLio.Commands;        // For GetBlockingItemsCommandInitializer

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// Script generator for the GetBlockingItems command.
    /// </summary>
    public class GetBlockingItemsScriptGenerator : ScriptGenerator<GetBlockingItemsCommandInitializer>
    {
        /// <summary>
        /// Creates a script string for the GetBlockingItems command.
        /// The script assigns the selection and the start and end points to variables,
        /// then calls GetBlockingItems.Execute and stores its output in a variable.
        /// </summary>
        /// <param name="initializer">
        /// The command initializer.
        /// </param>
        /// <returns>
        /// A string containing the IronPython script that executes the command.
        /// </returns>
        public override string GenerateScript(GetBlockingItemsCommandInitializer initializer)
        {
            // Build the script text using a StringBuilder.
            StringBuilder sb = new StringBuilder();

            // 1) Generate selection code for the blocking (input) items.
            sb.AppendLine("blockingSelection = " + initializer.BlockingSelection.GenerateSelection(false));

            // 2) Generate code for the start and end points.
            sb.AppendLine("start = " + ScriptingHelper.GenerateCodeForParameter(initializer.Start));
            // Start and end are emitted through the generic parameter formatter, so their script
            // text depends on how ScriptingHelper renders the runtime types of initializer.Start
            // and initializer.End rather than on a length or angle formatter.
            sb.AppendLine("end = " + ScriptingHelper.GenerateCodeForParameter(initializer.End));

            // 3) Call GetBlockingItems.Execute with the selection and points.
            sb.AppendLine("result = GetBlockingItems.Execute(blockingSelection, start, end)");

            // Return the final script string.
            return sb.ToString();
        }
    }
}
