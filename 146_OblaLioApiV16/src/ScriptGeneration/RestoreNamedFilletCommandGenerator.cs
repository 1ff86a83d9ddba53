/*
 * Records restoring rounds from named fillet selections: the pre-script writes a
 * roundsNameSelection line listing each fillet name as a quoted literal, joined by commas, and the
 * script step appends the RestoreRounds call to that line.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class RestoreNamedFilletCommandGenerator : ScriptGenerator<RestoreNamedFilletCommandInitializer>
    {
        private string selectionString;
        public override void GeneratePreScript(RestoreNamedFilletCommandInitializer initializer)
        {
            selectionString = string.Format("roundsNameSelection = {0}\n", StringHelper.CreateList(initializer.FilletList.Select<INamedFilletSelection, string>(i => QuoteName(i.Name)), ", "));
        }

        /// <summary>
        /// A null name becomes an empty quoted string, so each fillet contributes one literal; a
        /// name a\b becomes "a\\b".
        /// </summary>
        private static string QuoteName(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        public override string GenerateScript(RestoreNamedFilletCommandInitializer initializer)
        {
            StringBuilder command = new StringBuilder();
            command.Append(selectionString);

            command.AppendFormat("result = NamedSelection.RestoreRounds(roundsNameSelection)\n");

            return command.ToString();
        }
    }
}
