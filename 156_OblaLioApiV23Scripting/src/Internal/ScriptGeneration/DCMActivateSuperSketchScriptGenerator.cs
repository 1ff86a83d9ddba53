/*
 * Records activation of an existing sketch by selecting the initializer's container and calling
 * SketchPlane.ActivateSketch on it.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
using System.Collections.Generic;
using System.Text;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class DCMActivateSuperSketchScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<DCMActivateSuperSketchCommandInitializer>
    {
        public override string GenerateScript(DCMActivateSuperSketchCommandInitializer initializer)
        {
            StringBuilder script = new StringBuilder();
            // ContainerToActivate is turned into a list so GenerateSelection can build the
            // selection expression from it.
            script.AppendLine("sketchToActivate = " + ScriptingHelper.GenerateSelection(initializer.ContainerToActivate.List()));
            script.AppendLine("result = SketchPlane.ActivateSketch(sketchToActivate)");
            return script.ToString();
        }
    }
}
