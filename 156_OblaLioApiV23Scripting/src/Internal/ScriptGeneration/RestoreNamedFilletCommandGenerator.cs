/*
 * Records the restoring of rounds from named selections: GeneratePreScript assigns the escaped,
 * quoted and comma-joined fillet names to roundsNameSelection, and GenerateScript appends the
 * NamedSelection.RestoreRounds call that uses that variable.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class RestoreNamedFilletCommandGenerator : ScriptGenerator<RestoreNamedFilletCommandInitializer>
    {
        private string selectionString;

        public override void GeneratePreScript(RestoreNamedFilletCommandInitializer initializer)
        {
            // For example, fillets R1 and R2 give roundsNameSelection = "R1", "R2" followed by a
            // line break; backslashes are escaped before quotes so the added escapes are not
            // doubled.
            selectionString = string.Format("roundsNameSelection = {0}\n",
                StringHelper.CreateList(from namesel in initializer.FilletList select "\"" + namesel.Name.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"", ", "));
        }

        public override string GenerateScript(RestoreNamedFilletCommandInitializer initializer)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append(selectionString);
            stringBuilder.AppendFormat("result = NamedSelection.RestoreRounds(roundsNameSelection)\n");
            return stringBuilder.ToString();
        }
    }
}
