using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Collections;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using IComponent = OblaLio.IComponent;
    /// <summary>
    /// Generates sceipt for MoveOrCopyBodiesScriptGenerator command on the V17
    /// scripting "helper" class
    /// </summary>
    public class MoveOrCopyBodiesScriptGenerator :
        ScriptGenerator<MoveOrCopyObjectCommandInitializer>
    {
        /// <summary>
        /// Generates script to set the body and target component selections
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        public override void GeneratePreScript(MoveOrCopyObjectCommandInitializer initializer)
        {
            // Both selections come from the pre-script; GenerateScript uses them as they are, so
            // this must run first.
            _selection = ScriptingHelper.GenerateSelection(initializer.Evals);
            _comp = ScriptingHelper.GenerateSelection(ListHelper.List<OblaLio.IPart>(initializer.TargetComponent));
        }

        /// <summary>
        /// Generates script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        /// <returns>Script as a sting</returns>
        public override string GenerateScript(MoveOrCopyObjectCommandInitializer initializer)
        {
            var commandString = new StringBuilder();
            commandString.AppendLine(
                string.Format("selection = {0}",
                _selection));
            commandString.AppendLine(
                string.Format("component = {0}",
                _comp));
            // Copy is a C# bool formatted as True or False, which Python reads as its boolean
            // literals.
            commandString.AppendLine(
                string.Format("ComponentHelper.MoveBodiesToComponent(selection, component, {0})",
                initializer.Copy));
            return commandString.ToString();
        }

        private string _selection;

        private string _comp;
    }
}
