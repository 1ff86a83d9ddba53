using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// Generates script for make independenst command
    /// </summary>
    public class MakeIndependentScriptGenerator : ScriptGenerator<MakeIndependentCommandInitializer>
    {
        /// <summary>
        /// Generates script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        /// <returns>Script as a sting</returns>
        public override string GenerateScript(MakeIndependentCommandInitializer initializer)
        {
            // Selects the given components and makes all of them independent in a single call.
            StringBuilder commandString = new StringBuilder();
            commandString.AppendLine(
                string.Format("selection = {0}",
                ScriptingHelper.GenerateSelection(initializer.Components)));

            commandString.AppendLine("ComponentHelper.MakeIndependent(selection)");
            return commandString.ToString();
        }
    }
}
