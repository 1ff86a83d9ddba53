/*
 * Records the layout-curves sketch setting as a single SketchHelper.LayoutCurves assignment with a
 * boolean literal and no trailing newline.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class CreateLayoutScriptGenerator : ScriptGenerator<LayoutCurveScripter>
    {
        public override string GenerateScript(LayoutCurveScripter initializer)
        {
            return $"SketchHelper.LayoutCurves = {initializer.DoLayout.GenerateCodeForBoolean()}";

        }
    }
}
