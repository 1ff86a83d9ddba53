/*
 * Records the deletion of named selection groups by name. The pre-script builds the whole command:
 * each name is put in double quotes with backslashes and quotes escaped, and the names are joined
 * with commas into one Delete call. GenerateScript only returns that text, or null if no
 * pre-script has run on this instance.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class DeleteNamedSelectionCommandGenerator : ScriptGenerator<DeleteNamedSelectionGroupCommandInitializer>
    {
        private StringBuilder _commandString;
        public override void GeneratePreScript(DeleteNamedSelectionGroupCommandInitializer initializer)
        {
            _commandString = new StringBuilder();
            _commandString.AppendFormat("result = NamedSelection.Delete({0})\n", StringHelper.CreateList(initializer.NamedSelections.Select<INamedSelection, string>(i => "\"" + i.Name.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""), ", "));
        }

        public override string GenerateScript(DeleteNamedSelectionGroupCommandInitializer initializer)
        {
            return _commandString?.ToString();
        }
    }
}
