/*
 * Records toggling layout on a sketch container: the single container is wrapped in a one-item
 * list to build the selection, and SketchHelper.SetSketchLayout receives it with the layout flag,
 * followed by a blank line.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class LayoutSuperSketchScriptGenerator : ScriptGenerator<LayoutSuperSketchCommandInitializer>
    {
        public override string GenerateScript(LayoutSuperSketchCommandInitializer initializer)
        {
            var sb = new StringBuilder();

            sb.AppendLine($"selection = {ScriptingHelper.GenerateSelection(new List<IEvaluation> {initializer.Container})}");

            sb.AppendLine($"result = SketchHelper.SetSketchLayout(selection, {initializer.Layout.GenerateCodeForBoolean()})\n");
            return sb.ToString();
        }
    }
}
