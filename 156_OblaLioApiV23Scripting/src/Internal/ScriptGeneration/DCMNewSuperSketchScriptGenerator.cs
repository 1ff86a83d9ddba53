/*
 * Records creation of a new sketch by selecting the datum that will hold it and calling
 * SketchPlane.CreateSketch.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class DCMNewSuperSketchScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<DCMNewSuperSketchCommandInitializer>
    {
        public override string GenerateScript(DCMNewSuperSketchCommandInitializer initializer)
        {
            StringBuilder script = new StringBuilder();
            // The selection is built from the whole list that DatumToAddSketch yields.
            script.AppendLine("datumForSketch = " + ScriptingHelper.GenerateSelection(initializer.DatumToAddSketch.List()));
            script.AppendLine("result = SketchPlane.CreateSketch(datumForSketch)");
            return script.ToString();
        }
    }
}
