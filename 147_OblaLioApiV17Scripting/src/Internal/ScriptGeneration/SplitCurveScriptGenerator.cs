namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using global::OblaLio.Api.Scripting;   
    using System.Globalization;
    using System.Text;

    using OblaLio.Commands;
    using OblaLio.Sketch;
    using OblaLio.Geometry;
    using System.Collections.Generic;

    /// <summary>
    /// Generates the script for split sketch curve command.
    /// </summary>
    public class SplitCurveScriptGenerator : ScriptGenerator<SplitCurveCommandInitializer>
    {
        /// <summary>
        /// Filled by GeneratePreScript and read by GenerateScript, so the pre script must run first
        /// for the same command.
        /// </summary>
        private string _selectionString;
        /// <summary>
        /// Generates the pre script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        public override void GeneratePreScript(SplitCurveCommandInitializer initializer)
        {
            // Cleared first so a selection left over from an earlier command is never replayed.
            _selectionString = null;
            if (initializer.SplitWithInCurve)
            {
                // The snap point becomes a curve parameter so replay picks the same spot on the
                // curve, not a world position.
                double param1 = initializer.SketchCurve.TrimmedCurve.Curve.ProjectPoint(initializer.SnapPointOnCurve).Param;
                _selectionString = string.Format(CultureInfo.InvariantCulture, "curveSelPoint = {0}\n",
                ScriptingHelper.GenerateSelectionPoint(initializer.SketchCurve, new double?[] { param1 }));
            }           
            else
            {               
                // The tool entity is wrapped in a one-item list because GenerateSelection takes a
                // collection.
                _selectionString = string.Format(CultureInfo.InvariantCulture, "targetCurves = {0}\n",
                    ScriptingHelper.GenerateSelection(initializer.TargetCurves));

                _selectionString += string.Format(CultureInfo.InvariantCulture, "toolEntity = {0}\n",
                       ScriptingHelper.GenerateSelection(new List<IEvaluation>() {initializer.ToolEntity}));
            }
        }
        
        /// <summary>
        /// Generates the default script for the initialized command.
        /// </summary>
        /// <param name="initializer">The with which the command has been initialized</param>
        /// <returns>A valid python script</returns>
        public override string GenerateScript(SplitCurveCommandInitializer initializer)
        {
            StringBuilder str = new StringBuilder();
            str.Append(_selectionString);

            // This branch must match the one taken in GeneratePreScript, or the call names a
            // variable the script never assigned.
            if (initializer.SplitWithInCurve)
            {
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = SplitSketchCurve.Execute(curveSelPoint)"));
            }            
            else
            {
                str.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = SplitSketchCurve.Execute(targetCurves, toolEntity)"));
            }
            return str.ToString();
        }
    }
}
