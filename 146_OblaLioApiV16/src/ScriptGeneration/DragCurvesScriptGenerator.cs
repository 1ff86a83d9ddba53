/*
 * Records a curve-drag command as script text. GeneratePreScript combines the sketch curves and
 * curve points into one selection string kept in a field. GenerateScript assigns that string to
 * selection and emits a MoveSketchCurve.Execute call with the transform's translation, so the
 * pre-script step must run first.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class DragCurvesScriptGenerator : ScriptGenerator<DragCurvesCommandInitializer>
    {
        public override string GenerateScript(DragCurvesCommandInitializer initializer)
        {
            var builder = new StringBuilder();
            builder.AppendLine("selection = " + _selectionString);
            builder.AppendFormat("result = MoveSketchCurve.Execute(selection, {0})\n", ScriptingHelper.GenerateCodeForParameter(initializer.Transform.Translation));
            return builder.ToString();
        }

        public override void GeneratePreScript(DragCurvesCommandInitializer initializer)
        {
            var listPoints = new List<OblaLio.IEvaluation>();
            // Sketch curves come before curve points in the combined selection.
            listPoints.AddRange(initializer.SketchCurves);
            listPoints.AddRange(initializer.CurvePoints);
            _selectionString = ScriptingHelper.GenerateSelection(listPoints);
        }
        private string _selectionString;
    }
}
