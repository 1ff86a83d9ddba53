/*
 * Records dragging of sketch curves as either a scale or a move script. GeneratePreScript must run
 * first: it stores the selection of the dragged curves and curve points, and GenerateScript reuses
 * that stored text as the selection variable.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class DragCurvesScriptGenerator : global::OblaLio.Api.Scripting.ScriptGenerator<DragCurvesCommandInitializer>
    {
        public override string GenerateScript(DragCurvesCommandInitializer initializer)
        {
            StringBuilder script = new StringBuilder();
            // When Rescale is set, the drag is recorded as a scale by ScaleFactor. Otherwise it is
            // recorded as a move, using only the translation part of Transform. DoCopy is passed
            // through in both cases.
            if (initializer.Rescale)
            {
                // If GeneratePreScript was not called first, _selectionString is still null and
                // this line ends with nothing after the equals sign.
                script.AppendLine("selection = " + _selectionString);
                script.AppendFormat("result = ScaleSketchCurve.Execute(selection, {0}, {1})\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.ScaleFactor), ScriptingHelper.GenerateCodeForParameter(initializer.DoCopy));
            }
            else
            {
                script.AppendLine("selection = " + _selectionString);
                script.AppendFormat("result = MoveSketchCurve.Execute(selection, {0}, {1})\n", ScriptingHelper.GenerateCodeForParameter(initializer.Transform.Translation), ScriptingHelper.GenerateCodeForParameter(initializer.DoCopy)); 
            }
            return script.ToString();
        }
        public override void GeneratePreScript(DragCurvesCommandInitializer initializer)
        {
            // Curves come first and curve points follow them in the combined list, so the recorded
            // selection keeps that order.
            List<IEvaluation> selectables = new List<IEvaluation>();
            selectables.AddRange(initializer.SketchCurves);
            selectables.AddRange(initializer.CurvePoints);
            _selectionString = ScriptingHelper.GenerateSelection(selectables);
        }
        /// <summary>
        /// This field is written by GeneratePreScript and read by GenerateScript, so it carries
        /// state between the two calls on the same instance.
        /// </summary>
        private string _selectionString;
    }
}
