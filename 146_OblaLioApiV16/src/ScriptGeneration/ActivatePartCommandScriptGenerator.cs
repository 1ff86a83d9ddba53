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
    /// Generates sceipt for ActivatePartCommand command on the V17
    /// scripting "helper" class
    /// </summary>
    public class ActivatePartCommandScriptGenerator : ScriptGenerator<ActivatePartCommandInitializer>
    {
        /// <summary>
        /// Generates no pre-script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        public override void GeneratePreScript(ActivatePartCommandInitializer initializer)
        {
        }

        /// <summary>
        /// Generates script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        /// <returns>Script as a sting</returns>
        public override string GenerateScript(ActivatePartCommandInitializer initializer)
        {
            // A part stands for the root, so activating it becomes SetRootActive; any other
            // evaluation is selected and its first item is activated.
            StringBuilder commandString = new StringBuilder();

            var evaluation = initializer.DefiningEvalution;
            if (evaluation is IPart)
            {
                commandString.AppendLine("ComponentHelper.SetRootActive()");
            }
            else
            {
                commandString.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(new List<IEvaluation>() { evaluation}));
                commandString.AppendLine("ComponentHelper.SetActive(selection.Items[0])");
            }
            return commandString.ToString();
        }
    }
}
