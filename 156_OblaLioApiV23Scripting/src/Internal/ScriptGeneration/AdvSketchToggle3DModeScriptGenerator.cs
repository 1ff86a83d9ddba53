/*
 * Turns a 3D sketch mode command into script, either setting the mode to a given boolean or
 * toggling it.
 */
using System.Text;
using OblaLio.Commands;
using OblaLio.Scripting;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class AdvSketchToggle3DModeScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<AdvSketchToggle3DModeCommandInitializer>
    {
        public override string GenerateScript(AdvSketchToggle3DModeCommandInitializer initializer)
        {
            StringBuilder script = new StringBuilder();
            // NewValue is nullable. A value such as true yields Set3DSketchMode with the boolean
            // literal, while null records a plain toggle.
            if (initializer.NewValue.HasValue)
            {
                script.AppendLine("result = Sketch3D.Set3DSketchMode(" + ScriptingHelper.GenerateCodeForBoolean(initializer.NewValue.Value) + ")");
            }
            else
            {
                script.AppendLine("result = Sketch3D.Toggle3DSketchMode()");
            }
            return script.ToString();
        }  
    }
}
