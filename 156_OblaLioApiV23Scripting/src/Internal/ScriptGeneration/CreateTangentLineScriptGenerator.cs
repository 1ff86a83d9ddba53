/*
 * Records a sketch line between two ends, where each end is either snapped to sketch geometry or
 * free. A snapped end becomes a selection point, either on a curve at the vertex's projected
 * parameter or on a curve point. A free end becomes a 2D point in the active window's section
 * plane. The pair of end kinds then picks one of the tangent-line calls or a plain line.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class CreateTangentLineScriptGenerator : ScriptGenerator<CreateTangentLineCommandInitializer>
  {
    public override string GenerateScript(CreateTangentLineCommandInitializer initializer)
    {
      StringBuilder script = new StringBuilder();
      // The active window must implement IHasSectionSiteReadOnly or this cast throws; its section
      // plane gives the UV coordinates written for free ends.
      IPlane sectionPlane = ((IHasSectionSiteReadOnly)InteractionWindow.ActiveWindow).SectionPlane;
      Point3D startVertex = initializer.StartVertex;
      Point3D endVertex = initializer.EndVertex;
      if (initializer.StartSketchEval is ISketchCurve startSketchEval)
      {
        // The vertex is projected onto the curve's underlying geometry, so the selection point
        // records the pick by its curve parameter rather than by its 3D position.
        double rParam = startSketchEval.TrimmedCurve.Curve.ProjectPoint(startVertex).Param;
        script.AppendLine(string.Format("startSelPoint = {0}", ScriptingHelper.GenerateSelectionPoint(startSketchEval, rParam)));
      }
      else if (initializer.StartSketchEval is ICurvePoint startSketchEval1)
        script.AppendLine(string.Format("startSelPoint = {0}", ScriptingHelper.GenerateSelectionPoint((IEvaluation) startSketchEval1)));
      ParamUV paramUv1 = sectionPlane.ProjectPoint(startVertex).Param;
      bool startIsFree = false;
      // An end is free only when its evaluation is neither a sketch curve nor a curve point, and a
      // null evaluation also counts as free.
      if (!(initializer.StartSketchEval is ISketchCurve) && !(initializer.StartSketchEval is ICurvePoint))
      {
        script.AppendLine(string.Format("start = {0}", ScriptingHelper.GenerateCodeForParameter((object) Point2D.Create(paramUv1.U, paramUv1.V))));
        startIsFree = true;
      }
      bool endIsFree = false;
      if (initializer.EndSketchEval is ISketchCurve endSketchEval)
      {
        double rParam = endSketchEval.TrimmedCurve.Curve.ProjectPoint(endVertex).Param;
        script.AppendLine(string.Format("endSelPoint = {0}", ScriptingHelper.GenerateSelectionPoint(endSketchEval, rParam)));
      }
      else if (initializer.EndSketchEval is ICurvePoint endSketchEval1)
        script.AppendLine(string.Format("endSelPoint = {0}", ScriptingHelper.GenerateSelectionPoint((IEvaluation) endSketchEval1)));
      ParamUV paramUv2 = sectionPlane.ProjectPoint(endVertex).Param;
      if (!(initializer.EndSketchEval is ISketchCurve) && !(initializer.EndSketchEval is ICurvePoint))
      {
        script.AppendLine(string.Format("end = {0}", ScriptingHelper.GenerateCodeForParameter((object) Point2D.Create(paramUv2.U, paramUv2.V))));
        endIsFree = true;
      }
      // For example, a start on a circle and an end in empty space give startIsFree false and
      // endIsFree true, so the third branch writes CreateTangentLine(startSelPoint, end).
      if (!startIsFree && !endIsFree)
        script.AppendLine("result = SketchLine.CreateTangentLine(startSelPoint, endSelPoint)");
      else if (startIsFree && !endIsFree)
        script.AppendLine("result = SketchLine.CreateTangentLine(start, endSelPoint)");
      else if (!startIsFree & endIsFree)
        script.AppendLine("result = SketchLine.CreateTangentLine(startSelPoint, end)");
      else if (startIsFree & endIsFree)
        script.AppendLine("result = SketchLine.Create(start, end)");
      return script.ToString();
    }
  }
}
