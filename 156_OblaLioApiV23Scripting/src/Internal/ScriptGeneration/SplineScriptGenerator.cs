/*
 * Records one point of a spline being drawn. Each call adds the last selection point, taken at the
 * last vertex, to a splineList that lasts across runs of the script. The try block reads the list,
 * and the except block creates it when it is not yet defined.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class SplineScriptGenerator : ScriptGenerator<SplineUIStateCommandInitializer>
  {
    public override void GeneratePreScript(SplineUIStateCommandInitializer initializer)
    {
    }

    public override string GenerateScript(SplineUIStateCommandInitializer initializer)
    {
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.AppendLine("# Start Parameters");
      // An empty last selection point yields an empty script, so nothing is recorded for that
      // step.
      if (!initializer.SelectionPoints.Last<SelectionPoint>().IsEmpty)
        stringBuilder.AppendLine(string.Format("newPoint = {0}", ScriptingHelper.GenerateSelectionPoint(initializer.SelectionPoints.Last<SelectionPoint>().Target, initializer.Vertices.Last<OblaLio.Geometry.Point3D>())));
      else
        return string.Empty;
      stringBuilder.AppendLine("# End Parameters");
      stringBuilder.AppendLine("global splineList");
      stringBuilder.AppendLine("try:");
      stringBuilder.AppendLine("    splineList");
      stringBuilder.AppendLine("except:");
      stringBuilder.AppendLine("    splineList = List[ISelection]()");
      stringBuilder.AppendLine("splineList.Add(newPoint)");
      return stringBuilder.ToString();
    }
  }
}
