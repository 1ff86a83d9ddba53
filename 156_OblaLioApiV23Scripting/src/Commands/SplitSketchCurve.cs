/*
 * Splits sketch curves either at a picked point or with a tool curve. The single-selection
 * overload requires a SelectionPoint with exactly one parameter, evaluates the curve's geometry at
 * that parameter and splits the curve at the resulting point. The two-selection overload gathers
 * target curves from one selection and uses the first evaluation of the other as the cutting tool.
 * Both run a split command in the active window and return the created or modified curves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using OblaLio.UserInterface;
using OblaLio.Sketch;
using SelectionPoint = OblaLio.Api.V23.Scripting.Selection.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
    public class SplitSketchCurve
    {
        private SplitSketchCurve()
        {
        }

        [SelectionValidationAttribute2("SplitSketchCurve", "selection", SelectionType.All, 0, ValidationComparer.AtLeast, "ScriptSelection",
                              null,
                              "ScriptSelectionError")]
        public static SketchCurveResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection selection)
        {
            bool result = false;
            SelectionPoint point = selection as SelectionPoint;
            if (point == null)
            {
                throw new ArgumentException("Input selection is not a valid one");
            }
            ISketchCurve curve = ScriptSketchHelper.GetSketchCurveFromSelection(point);
            double?[] parameters = point.GetParams();
            if (parameters == null || parameters.Length != 1)
            {
                throw new ArgumentException("Input parameter is not a valid one");
            }
            // A null parameter value becomes 0 through GetValueOrDefault.
            double param = parameters.GetFirstMember().GetValueOrDefault();
            // The parameter is evaluated on TrimmedCurve.Curve rather than on the trimmed curve
            // itself, and the resulting 3D point, not the parameter, is what the split command
            // receives.
            ICurveEvaluation ev = curve.TrimmedCurve.Curve.Evaluate(param);
            SplitCurveCommandInitializer csi = new SplitCurveCommandInitializer(
                 InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                 curve, ev.Point);
            result = csi.Execute();
            ICollection<ISketchCurve> createdCurves = csi.CreatedOrModifiedCurves;
            // Reports failure when Execute returns false or no curve collection comes back.
            return new SketchCurveResult(result && createdCurves != null, createdCurves);
        }


        [SelectionValidationAttribute2("SplitSketchCurve", "targetSelection", SelectionType.All, 0, ValidationComparer.AtLeast,
                      "ScriptSelection", null, "ScriptSelectionError")]
        [SelectionValidationAttribute2("SplitSketchCurve", "toolSelection", SelectionType.All, 0, ValidationComparer.AtLeast,
                      "ScriptSecondarySelection", null, "ScriptSelectionError")]
        public static SketchCurveResult Execute(OblaLio.Api.V23.Scripting.Selection.ISelection targetSelection, OblaLio.Api.V23.Scripting.Selection.ISelection toolSelection)        
        {
            bool result = false;
            ICollection<ISketchCurve> targetCurves = ScriptSketchHelper.GetSketchCurvesFromSelection(targetSelection);
            // Only the first evaluation of the tool selection is used; if there is none, or it is
            // not an IEvaluation, the method returns a failed result without running a command.
            IEvaluation toolCurve = SelectionMethods.GetEvaluations(toolSelection).FirstOrDefault() as IEvaluation;
            if (toolCurve == null)
            {
                return new SketchCurveResult(false, null);
            }
            SplitCurveCommandInitializer csi = new SplitCurveCommandInitializer(
                 InteractionWindow.ActiveWindow.RootContext, InteractionWindow.ActiveWindow.GetActiveContext<IInteractionContext>(),
                 (List<ISketchCurve>)targetCurves, toolCurve);
            result = csi.Execute();
            ICollection<ISketchCurve> createdCurves = csi.CreatedOrModifiedCurves;
            // As in the single-selection overload, success needs a true Execute result and a
            // non-null curve collection.
            return new SketchCurveResult(result && createdCurves != null, createdCurves);
        }
    }
}
