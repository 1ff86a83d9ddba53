/*
 * Records the deletion of named selections: GeneratePreScript builds the full
 * NamedSelection.Delete call with each name as its own quoted argument, and GenerateScript returns
 * that text unchanged.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class DeleteNamedSelectionCommandGenerator : ScriptGenerator<DeleteNamedSelectionGroupCommandInitializer>
    {
        /// <summary>
        /// Null until GeneratePreScript runs, and GenerateScript returns null in that case.
        /// </summary>
        private StringBuilder _commandString;

        public override void GeneratePreScript(DeleteNamedSelectionGroupCommandInitializer initializer)
        {
            // Rebuilt on each call; for example the names A and B"C give result =
            // NamedSelection.Delete("A", "B\"C").
            _commandString = new StringBuilder();
            // Each named selection is quoted and comma-joined into the argument list, with
            // backslashes and double quotes escaped.
            _commandString.AppendFormat("result = NamedSelection.Delete({0})\n",
                StringHelper.CreateList((from i in initializer.NamedSelections select "\"" + i.Name.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""), ", "));
        }

        public override string GenerateScript(DeleteNamedSelectionGroupCommandInitializer initializer)
        {
            return _commandString?.ToString();

        }
    }
}
