/*
 * Records the creation of a new component, either at the root or under an existing one. The choice
 * depends on whether the defining evaluation is a part. There is no pre-script, so GenerateScript
 * builds everything. When CommandInfo is present, its name is passed as an extra, unquoted
 * argument to the create call. The component name is escaped so it can sit inside a double-quoted
 * script string.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;

using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using IPart = OblaLio.IPart;
    /// <summary>
    /// Generates sceipt for NewPartCommand command on the V17
    /// scripting "helper" class
    /// </summary>
    public class NewPartCommandScriptGenerator : ScriptGenerator<NewPartCommandInitializer>
    {
        /// <summary>
        /// Generates no pre-script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        public override void GeneratePreScript(NewPartCommandInitializer initializer)
        {
        }

        /// <summary>
        /// Generates script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        /// <returns>Script as a sting</returns>
        public override string GenerateScript(NewPartCommandInitializer initializer)
        {
            IEvaluation evaluation = initializer.DefiningEvaluation;
            ICommandInfo commandInfo = initializer.CommandInfo;
            // For example, a CommandInfo named info gives ", info". With no CommandInfo the text
            // is empty and the call has only the name argument.
            string cmdName = commandInfo == null ? string.Empty : ", " + commandInfo.Name;

            StringBuilder commandString = new StringBuilder();

            if (evaluation is IPart)
            {
                // For CompName Fan this writes: comp = ComponentHelper.CreateAtRoot("Fan", info).
                // The line after it makes that component active.
                commandString.AppendFormat("comp = ComponentHelper.CreateAtRoot(\"{0}\"{1})\n",
                    EscapeForScript(initializer.CompName), cmdName);
                // This line has no trailing line break, so in this branch the returned text ends
                // without one.
                commandString.AppendFormat("ComponentHelper.SetActive(comp)");
            }
            else
            {
                // The single evaluation is wrapped in a one-item selection, and Items[0] on the
                // next line gets it back as the parent of the new component.
                commandString.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(new List<IEvaluation>() { evaluation}));
                commandString.AppendFormat("ComponentHelper.CreateAtComponent(selection.Items[0], \"{0}\"{1})\n",
                    EscapeForScript(initializer.CompName), cmdName);
            }

            return commandString.ToString();
        }

        private static string EscapeForScript(string value)
        {
            // Backslashes are escaped before quotes, so the backslash added for each quote is not
            // doubled again. A null name stays null and appears as empty quotes.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
