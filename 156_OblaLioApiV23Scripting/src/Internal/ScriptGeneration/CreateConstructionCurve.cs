using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// This class generates the code to record with the command that sets sketch curves as construction curves
    /// </summary>
    public class CreateConstructionCurve : ScriptGenerator<SetSketchCurveConstructionCommandInitializer>
    {
        public override string GenerateScript(SetSketchCurveConstructionCommandInitializer initializer)
        {
            var sb = new StringBuilder();

            // Curves are cast to IEvaluation because GenerateSelection takes a list of that type.
            sb.AppendLine($"selection = {ScriptingHelper.GenerateSelection(initializer.Curves.Cast<IEvaluation>().ToList())}");

            sb.AppendLine(
                $"result = SketchHelper.SetConstructionCurve(selection, {ScriptingHelper.GenerateCodeForParameter(initializer.Construction)})\n");
            return sb.ToString();
        }
    }
}
