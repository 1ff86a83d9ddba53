/*
 * Records an edit of a dimension's value. It selects the dimension, writes the new value as an
 * angle or a length depending on the constraint type, and then calls Dimension.Modify.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Commands;
using OblaLio.Scripting;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class EvaluateDimensionExpressionScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<EvaluateDimensionExpressionCommandInitializer>
    {
        public override string GenerateScript(EvaluateDimensionExpressionCommandInitializer initializer)
        {
            StringBuilder script = new StringBuilder();
            script.AppendLine(string.Format("selDimension = {0}", ScriptingHelper.GenerateSelection(new List<IEvaluation>() { initializer.Dimension })));
            // Because of the null-conditional, a null Dimension makes the comparison false, so its
            // value is written as a length.
            if (initializer.Dimension?.SuperSketchDimensionProxy.ConstraintType == OblaLio.Sketch.ConstraintType.Angle)
            {
                // The same numeric NewDimValue is formatted through the angle helper only for
                // angle constraints. All other constraint types use the length helper.
                script.AppendLine(string.Format("newValue = {0}", ScriptingHelper.GenerateCodeForAngle(initializer.NewDimValue)));
            }
            else
            {
                script.AppendLine(string.Format("newValue = {0}", ScriptingHelper.GenerateCodeForLength(initializer.NewDimValue)));
            }
            script.AppendLine("result = Dimension.Modify(selDimension, newValue)\n");
            return script.ToString();
        }
    }
}
