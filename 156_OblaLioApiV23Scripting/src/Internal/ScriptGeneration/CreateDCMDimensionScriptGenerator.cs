/*
 * Records creation of a dimension by handing its presentation and owning datum to
 * GenerateDelayedScript, which writes the actual script text.
 */
using System.Text;
using OblaLio.Commands;
using OblaLio.UserInterface;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class CreateDCMDimensionScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<CreateDCMDimensionCommandInitializer>
    {
        public override string GenerateScript(CreateDCMDimensionCommandInitializer initializer)
        {
            StringBuilder script = new StringBuilder();
            IDimensionPresentation dimPresentation = initializer.CreatedDimPresent;
            // When the dimension's parent is not a datum, nothing is recorded and an empty string
            // is returned.
            if (!(dimPresentation.Parent is IDatum datum)) { return string.Empty; }
            var scriptGenerator = new GenerateDelayedScript();
            script.AppendLine(scriptGenerator.GenerateScriptForDimension(dimPresentation, datum, false));
            return script.ToString();
        }
    }
}
