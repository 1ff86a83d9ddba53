/*
 * Records either adding a point to a spline or removing spline points. GeneratePreScript writes
 * the selection into preString. GenerateScript, which reads that field and so runs after it,
 * appends the matching SketchNurbs call. An empty preString makes GenerateScript return an empty
 * script, so nothing is recorded.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Commands;
using OblaLio.Collections;
using System.Text;
using ISketchCurve = OblaLio.Sketch.ISketchCurve;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class DCMReplaceSplineScriptGenerator : ScriptGenerator<DCMReplaceSplineCommandInitializer>
  {
    /// <summary>
    /// Selection lines shared between the two calls; they are reset to empty at the start of each
    /// GeneratePreScript, so a skipped case leaves no earlier selection behind.
    /// </summary>
    private string preString;

    /// <summary>
    /// Leaves preString empty when the spline curve is null or nothing is to be removed.
    /// </summary>
    public override void GeneratePreScript(DCMReplaceSplineCommandInitializer initializer)
    {
      StringBuilder str = new StringBuilder();
      this.preString = string.Empty;
      if (initializer.IsAddSplinePoint)
      {
        ISketchCurve splineCurve = initializer.SplineCurve;
        if (splineCurve == null)
          return;
        // The selection point lies on the spline at SplinePointParam instead of at a 3D position.
        str.AppendLine(string.Format("splineSelPoint = {0}", ScriptingHelper.GenerateSelectionPoint((IEvaluation) splineCurve, initializer.SplinePointParam)));
      }
      else
      {
        if (CollectionHelper.IsEmpty<ICurvePoint>((System.Collections.Generic.ICollection<ICurvePoint>) initializer.ToRemoveCrvPtsList))
          return;
        str.AppendLine(string.Format("splineSelPoints = {0}", ScriptingHelper.GenerateSelection((System.Collections.Generic.IEnumerable<IEvaluation>) initializer.ToRemoveCrvPtsList, new ScriptSelectionMode?())));
      }
      this.preString = str.ToString();
    }

    public override string GenerateScript(DCMReplaceSplineCommandInitializer initializer)
    {
      StringBuilder stringBuilder = new StringBuilder();
      if (this.preString.Length <= 0)
        return this.preString;
      stringBuilder.Append(this.preString);
      // IsAddSplinePoint must be the same as it was in GeneratePreScript, since each call names
      // the variable that branch wrote, either splineSelPoint or splineSelPoints.
      if (initializer.IsAddSplinePoint)
        stringBuilder.AppendLine("result = SketchNurbs.AddSplinePoint(splineSelPoint)");
      else
        stringBuilder.AppendLine("result = SketchNurbs.RemoveSplinePoints(splineSelPoints)");
      return stringBuilder.ToString();
    }
  }
}
