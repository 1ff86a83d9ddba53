/*
 * Turns an add-layout-curves command into two script lines: a selection built from the command's
 * single layout datum, then a SketchHelper.AddLayoutCurves call on that selection with the enable
 * flag as a boolean literal, followed by a blank line.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class AddLayoutCurvesScriptGenerator : ScriptGenerator<AddLayoutCurvesCommandInitializer>
    {
        public override string GenerateScript(AddLayoutCurvesCommandInitializer initializer)
        {
            var sb = new StringBuilder();

            sb.AppendLine(
                $"selection = {ScriptingHelper.GenerateSelection(new List<IEvaluation> {initializer.LayoutDatum})}");

            sb.AppendLine(
                $"result = SketchHelper.AddLayoutCurves(selection, {initializer.Enable.GenerateCodeForBoolean()})\n");
            return sb.ToString();
        }
    }
}
