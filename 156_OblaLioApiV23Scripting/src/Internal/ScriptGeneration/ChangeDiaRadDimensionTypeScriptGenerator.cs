/*
 * Records a switch between radial and diameter dimension types by selecting the created dimension
 * and calling the matching conversion.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Commands;
using OblaLio.Scripting;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class ChangeDiaRadDimensionTypeScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<ChangeDiaRadDimensionTypeCommandInitializer>
    {
        public override string GenerateScript(ChangeDiaRadDimensionTypeCommandInitializer initializer)
        {
            StringBuilder script = new StringBuilder();
            OblaLio.IDimension dimension = initializer.CreatedDimPresent.Dimension;
            // The single dimension is wrapped in a one-item list because GenerateSelection takes a
            // list of evaluations.
            script.AppendLine("selDimension = " + ScriptingHelper.GenerateSelection(new List<IEvaluation>() {dimension}));
            // The branch follows the dimension's current runtime type. A radial dimension records
            // ToRadial and any other records ToDiameter.
            script.AppendLine(dimension is IRadialDimension ? "result = Dimension.ToRadial(selDimension)\n" : "result = Dimension.ToDiameter(selDimension)\n");
            return script.ToString();
        }
    }
}
