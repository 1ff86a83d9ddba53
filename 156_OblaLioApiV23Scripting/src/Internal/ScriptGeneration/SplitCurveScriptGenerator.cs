/*
 * Records splitting sketch curves, either at a point on one curve or by a tool entity.
 * GeneratePreScript stores the selection lines for the chosen mode, and GenerateScript, run after
 * it, appends the matching SplitSketchCurve.Execute call. Both methods test SplitWithInCurve, so
 * that value must not change between the two calls.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class SplitCurveScriptGenerator
      : ScriptGenerator<SplitCurveCommandInitializer>
  {
    private string _selectionString;

    public override void GeneratePreScript(SplitCurveCommandInitializer initializer)
    {
      _selectionString = null;

      if (initializer.SplitWithInCurve == true)
      {
        // The snap point is projected onto the curve's geometry, and the selection point keeps
        // that parameter as the split location.
        double param = initializer.SketchCurve.TrimmedCurve.Curve.ProjectPoint(initializer.SnapPointOnCurve).Param;
        _selectionString = string.Format("curveSelPoint = {0}\n",
              ScriptingHelper.GenerateSelectionPoint(initializer.SketchCurve, param));
      }
      else
      {
        _selectionString = string.Format("targetCurves = {0}\n",
                    ScriptingHelper.GenerateSelection(initializer.TargetCurves));

        // The single tool entity is wrapped in a list so that GenerateSelection can write it.
        _selectionString += string.Format("toolEntity = {0}\n",
              ScriptingHelper.GenerateSelection(new List<IEvaluation>() { initializer.ToolEntity }));
      }
    }

    public override string GenerateScript(SplitCurveCommandInitializer initializer)
    {
      var sb = new StringBuilder();
      sb.Append(_selectionString);

      if (initializer.SplitWithInCurve == true)
      {
        sb.AppendLine(string.Format("result = SplitSketchCurve.Execute(curveSelPoint)"));
      }
      else
      {
        sb.AppendLine(string.Format("result = SplitSketchCurve.Execute(targetCurves, toolEntity)"));
      }

      return sb.ToString();
    }
  }
}
