using System.Text;
using OblaLio.Api.Scripting;   // For ScriptGenerator
using OblaLio.Commands;        // For ShowBlockingObjectsCommandInitializer

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// Script generator for the ShowBlockingObjects command.
    /// </summary>
    public class ShowBlockingObjectsScriptGenerator : ScriptGenerator<ShowBlockingObjectsCommandInitializer>
    {
        /// <summary>
        /// Creates a script string for the ShowBlockingObjects command.
        /// The script assigns the selection to a variable, sets the flag, and calls ShowBlockingObjects.Execute.
        /// </summary>
        /// <param name="initializer">
        /// The command initializer.
        /// </param>
        /// <returns>
        /// A string containing the IronPython script that executes the command.
        /// </returns>
        public override string GenerateScript(ShowBlockingObjectsCommandInitializer initializer)
        {
            // Build the script text using a StringBuilder.
            StringBuilder sb = new StringBuilder();

            // 1) Generate selection code using the provided Selection property.
            sb.AppendLine("selection = " + initializer.Selection.GenerateSelection(false));

            // 2) Generate code for the 'Show' flag.
            sb.AppendLine($"show = {initializer.Show}");

            // 3) Call the API's static Execute method with the selection and flag.
            sb.AppendLine("result = ShowBlockingObjects.Execute(selection, show)");

            // Return the complete script string.
            return sb.ToString();
        }
    }
}
