/*
 * Builds the one-line NamedSelection.Rename call directly from the initializer's old and new names
 * when GenerateScript runs, and keeps no state between calls.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// Records a rename; both names are quoted, with backslashes and quotes escaped.
    /// </summary>
    public class RenameNamedSelectionCommandGenerator : ScriptGenerator<RenameNamedSelectionCommandInitializer>
    {
        /// <summary>
        /// Keeps nothing; all script text comes from GenerateScript.
        /// </summary>
        public void GeneratePreScript(RenameCommandInitializer initializer)
        {
        }

        public override string GenerateScript(RenameNamedSelectionCommandInitializer initializer)
        {
            var commandString = new StringBuilder();

            // Backslashes are escaped before quotes so that the added escapes are not doubled; a
            // null name becomes null and formats as nothing between its quotes. Old name A and new
            // name B give result = NamedSelection.Rename("A", "B").
            commandString.AppendFormat("result = NamedSelection.Rename(\"{0}\", \"{1}\")\n", initializer.OldName?.Replace("\\", "\\\\").Replace("\"", "\\\""),
                initializer.NewName?.Replace("\\", "\\\\").Replace("\"", "\\\""));

            return commandString.ToString();
        }
    }
}
