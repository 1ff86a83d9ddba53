/*
 * Records a beam extraction in two steps. GeneratePreScript stores a `selection = ...` line, built
 * from the initializer's points, in selectionString. GenerateScript then writes that line followed
 * by the ExtractBeam.Execute call.
 */
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class ExtractBeamScriptGenerator : ScriptGenerator<ExtractBeamFromSolidCommandInitializer>
    {
        private string selectionString;

        public override void GeneratePreScript(ExtractBeamFromSolidCommandInitializer initializer)
        {
            if (initializer.BodyItems != null)
            {
                selectionString = $"selection = {ScriptingHelper.GenerateSelection(initializer.Points.Cast<ISelectionPoint>().ToList())}";
            }
        }
        public override string GenerateScript(ExtractBeamFromSolidCommandInitializer initializer)
        {
            // If the pre-script stored nothing, null is returned and no script is produced. When
            // present, the command info name becomes a second argument.
            if (!string.IsNullOrEmpty(selectionString))
            {
                ICommandInfo commandInfo = initializer.CommandInfo;
                string bindingName = (commandInfo == null ? string.Empty : $", {((IScriptObject)commandInfo).Name}");

                StringBuilder sb = new StringBuilder();
                sb.AppendLine(selectionString);
                sb.AppendLine($"result = ExtractBeam.Execute(selection{bindingName})");
                return sb.ToString();
            }
            return null;
        }
    }
}
