/*
 * Records the creation of a new component from a set of evaluations, and moves those bodies into
 * it. GeneratePreScript writes the selection line into a StringBuilder field. GenerateScript adds
 * the create-and-move lines to that same builder, returns the whole text and then empties the
 * builder. Calls have to alternate pre-script then script on one instance, or selection lines
 * build up or go missing. Whether the component is created at the root or under the active
 * component is decided at generation time.
 */
using System.Collections.Generic;
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.UserInterface;
namespace OblaLio.Api.V16.ScriptGeneration
{
    using ComponentHelper = OblaLio.Api.V16.Scripting.Helpers.ComponentHelper;
    /// <summary>
    /// Generates sceipt for MakeComponentsFromEvalsCommand command on the V17
    /// scripting "helper" class
    /// </summary>
    public class MakeComponentsFromEvalsCommandScriptGenerator
        : ScriptGenerator<MakeComponentsFromEvalsCommandInitializer>
    {
        /// <summary>
        /// Generates script to set the selection
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        public override void GeneratePreScript(MakeComponentsFromEvalsCommandInitializer initializer)
        {
            evals = initializer.Evals;
            // This selection line stays in the shared builder until GenerateScript returns it.
            commandString.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(evals));
        }

        /// <summary>
        /// Generates script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        /// <returns>Script as a sting</returns>
        public override string GenerateScript(MakeComponentsFromEvalsCommandInitializer initializer)
        {
            // With no active component, the script creates the component at the root.
            if (ComponentHelper.GetActive() == null)
            {
                commandString.AppendLine(string.Format("newComponent = ComponentHelper.CreateAtRoot(\"{0}\")",
                    EscapeForScript(initializer.CompName)));
                commandString.AppendLine("ComponentHelper.MoveBodiesToComponent(selection, newComponent)");
            }
            else
            {
                // Otherwise the script reads the active component again when it runs, and creates
                // the new component under it.
                commandString.AppendLine("activeComponent = ComponentHelper.GetActive()");
                commandString.AppendLine(string.Format("newComponent = ComponentHelper.CreateAtComponent(activeComponent, \"{0}\")",
                    EscapeForScript(initializer.CompName)));
                commandString.AppendLine("ComponentHelper.MoveBodiesToComponent(selection, newComponent)");
            }


            string result = commandString.ToString();

            // Clearing after ToString lets the next recording start with an empty builder.
            commandString.Clear();

            return result;
        }

        private static string EscapeForScript(string value)
        {
            // Backslashes are doubled before quotes are escaped. In the other order, the backslash
            // added before each quote would be doubled too. For example, a"b\c becomes a\"b\\c. A
            // null name stays null, and string.Format renders it as an empty string between the
            // quotes.
            return value == null ? null : value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private ICollection<OblaLio.IEvaluation> evals;

        /// <summary>
        /// This builder is shared by both generate methods and carries text from the pre-script
        /// into the script.
        /// </summary>
        private StringBuilder commandString = new StringBuilder();
    }
}
