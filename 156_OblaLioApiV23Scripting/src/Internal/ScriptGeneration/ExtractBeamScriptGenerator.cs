/*
 * Records a beam profile extraction in two steps. GeneratePreScript stores a selection assignment
 * built from the command's points, and GenerateScript emits that line followed by a
 * Beam.ExtractProfile call on the selection.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class ExtractBeamScriptGenerator : ScriptGenerator<ExtractBeamFromSolidCommandInitializer>
    {
        private string selectionString;

        public override void GeneratePreScript(ExtractBeamFromSolidCommandInitializer initializer)
        {
            if (initializer.BodyItems == null)
            {
                return;
            }
            selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Points.Cast<ISelectionPoint>().ToList()));
        }

        public override string GenerateScript(ExtractBeamFromSolidCommandInitializer initializer)
        {
            // The result is null, meaning no script, when the pre-script step did not run or left
            // the selection empty.
            if (!string.IsNullOrEmpty(selectionString))
            {
                ICommandInfo commandInfo = initializer.CommandInfo;
                // When the command info is present, its name is passed as an extra argument after
                // the selection.
                string options = commandInfo == null ? string.Empty : ", " + commandInfo.Name;
                StringBuilder optionsScript = new StringBuilder();
                optionsScript.AppendLine(selectionString);
                optionsScript.AppendLine(string.Format("result = Beam.ExtractProfile(selection{0})", options));
                return optionsScript.ToString();
            }
            return null;
        }
    }
}
