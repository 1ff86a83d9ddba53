using System.Linq;
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Commands;
namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// Generates sceipt for IcepakSimplifyLevelThree command on the V17
    /// scripting helper class
    /// </summary>
    public class IcepakSimplifyLevelThreeScriptGenerator : ScriptGenerator<IcepakSimplifyLevelThreeCommandInitializer>
    {
        /// <summary>
        /// Generates script to set the body selection
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        public override void GeneratePreScript(IcepakSimplifyLevelThreeCommandInitializer initializer)
        {
            // Bodies
            selectionString = string.Format("bodySelection = {0}\n",
                ScriptingHelper.GenerateSelection(initializer.SelPointBodies.Cast<ISelectionPoint>().ToList()));
        }

        /// <summary>
        /// Generates script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        /// <returns>Script as a sting</returns>
        public override string GenerateScript(IcepakSimplifyLevelThreeCommandInitializer initializer)
        {
            // Level three has no options object; the facet quality is passed as a positional
            // argument, and the selection from GeneratePreScript must already be set.
            StringBuilder builder = new StringBuilder();
            builder.Append(selectionString);

            ICommandInfo commandInfo = initializer.CommandInfo;

            // The command
            builder.AppendFormat("result = IcepakSimplify.ExecuteLevelThree(bodySelection, {0}{1})\n",
                ScriptingHelper.GenerateCodeForParameter((FacetQuality)initializer.FacetQuality),
               commandInfo == null ? string.Empty : string.Format(", {0}", commandInfo.Name));

            return builder.ToString();
        }

        private string selectionString;
    }
}
