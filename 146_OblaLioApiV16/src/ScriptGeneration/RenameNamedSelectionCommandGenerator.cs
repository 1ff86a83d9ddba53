/*
 * Records renaming a named selection as one Rename call with the old and new names as quoted
 * string literals.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class RenameNamedSelectionCommandGenerator : ScriptGenerator<RenameNamedSelectionCommandInitializer>
    {
        public void GeneratePreScript(RenameCommandInitializer initializer)
        {
        }

        /// <summary>
        /// Null passes through unchanged, and AppendFormat writes a null argument as empty text.
        /// Backslashes are doubled before quotes are escaped, so the escape added for a quote is
        /// not doubled.
        /// </summary>
        private static string EscapeName(string value)
        {
            return value == null ? value : value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        public override string GenerateScript(RenameNamedSelectionCommandInitializer initializer)
        {
            StringBuilder command = new StringBuilder();
            // Both names are inserted between quotes, with quotes and backslashes escaped.
            command.AppendFormat("result = NamedSelection.Rename(\"{0}\", \"{1}\")\n", EscapeName(initializer.OldName), EscapeName(initializer.NewName));
            return command.ToString();
        }        
    }
}
