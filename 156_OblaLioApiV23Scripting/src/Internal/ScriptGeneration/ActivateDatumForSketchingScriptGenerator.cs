/*
 * Builds a two-line script that selects the datum held by the initializer and then calls
 * SketchPlane.ActivateDatum on that selection.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class ActivateDatumForSketchingScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<ActivateDatumForSketchingCommandInitializer>
    {
        public override string GenerateScript(ActivateDatumForSketchingCommandInitializer initializer)
        {
            StringBuilder script = new StringBuilder();
            script.AppendLine("datumToActivate = " + ScriptingHelper.GenerateSelection(initializer.DatumToActivate.List()));
            // The explicit newline plus AppendLine's own line end leaves a blank line after the
            // call.
            script.AppendLine("result = SketchPlane.ActivateDatum(datumToActivate)\n");
            return script.ToString();
        }
    }
}
