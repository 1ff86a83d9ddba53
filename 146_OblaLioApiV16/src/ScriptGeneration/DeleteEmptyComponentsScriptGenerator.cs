using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// Generates sceipt for DeleteEmptyComponentsCommand command on the V17
    /// scripting "helper" class
    /// </summary>
    public class DeleteEmptyComponentsScriptGenerator : ScriptGenerator<DeleteEmptyComponentsCommandInitializer>
    {
        /// <summary>
        /// Generates script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        /// <returns>Script as a sting</returns>
        public override string GenerateScript(DeleteEmptyComponentsCommandInitializer initializer)
        {
            var commandString = new StringBuilder();
            // No root, or the active design's root part, maps to the global call with no
            // selection; only a sub-root is passed as a selection.
            if (initializer.Root == null ||
                object.Equals(initializer.Root, initializer.Window.GetActiveContext<IDesignContext>().RootPart))
            {
                // Returned without a trailing newline, unlike the other path.
                return "DeleteEmptyComponents()";
            }
            commandString.AppendLine(
                string.Format("selection = {0}",
                ScriptingHelper.GenerateSelection(ListHelper.List<IEvaluation>(initializer.Root))));
            commandString.AppendLine("ComponentHelper.DeleteEmptyComponents(selection)");
            return commandString.ToString();
        }
    }
}
