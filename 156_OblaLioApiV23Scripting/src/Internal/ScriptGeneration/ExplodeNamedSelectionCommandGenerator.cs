/*
 * Records the explosion of named selections: GeneratePreScript builds the whole
 * NamedSelection.Explode call from the initializer's target names, and GenerateScript returns that
 * stored text, or null if GeneratePreScript has not run.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class ExplodeNamedSelectionCommandGenerator : ScriptGenerator<ExplodeNamedSelectionsCommandInitializer>
    {
        private StringBuilder _commandString;

        public override void GeneratePreScript(ExplodeNamedSelectionsCommandInitializer initializer)
        {
            // For example, targets A and B give result = NamedSelection.Explode("A", "B").
            _commandString = new StringBuilder();

            // Names are escaped, quoted and comma-joined into separate arguments.
            _commandString.AppendFormat("result = NamedSelection.Explode({0})\n",
                StringHelper.CreateList((from i in initializer.TargetNamedSelections select "\"" + i.Name.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""), ", "));
        }

        public override string GenerateScript(ExplodeNamedSelectionsCommandInitializer initializer)
        {
            return _commandString?.ToString();
        }
    }
}
