using System.Text;

using OblaLio.Commands;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Internal.ScriptGeneration;
using Session=OblaLio.UserInterface.Session;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// Records a rename. Everything is built after the step runs. No pre-script state is needed.
    /// </summary>
    public class RenameScriptGenerator : ScriptGenerator<RenameCommandInitializer>
    {
        /// <summary>
        /// Called once before the rename edit is executed.
        /// </summary>
        /// <param name="initializer">Command initializer used for rename.</param>
        public override void GeneratePreScript(RenameCommandInitializer initializer)
        {
        }

        /// <summary>
        /// Called to generate a script for the rename action.
        /// </summary>
        /// <param name="initializer">Command initializer used for rename.</param>
        /// <returns>The script to execute after rename is run.</returns>
        public override string GenerateScript(RenameCommandInitializer initializer)
        {
            StringBuilder commands = new StringBuilder();
            commands.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.objs));
            // Backslashes are escaped before quotes. In the other order, the backslash added
            // before a quote would be doubled. For example, a\"b becomes a\\\"b.
            string newName = initializer.NewName == null ? null : initializer.NewName.Replace("\\", "\\\\").Replace("\"", "\\\"");
            // A null name formats as empty, so the script renames to an empty string.
            commands.AppendFormat("result = RenameObject.Execute(selection,\"{0}\")\n", newName);

            return commands.ToString();
        }
    }
}
