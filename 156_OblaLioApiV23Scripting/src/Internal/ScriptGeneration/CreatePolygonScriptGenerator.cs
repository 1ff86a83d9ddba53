/*
 * Records a sketch polygon as script lines. The start and end vertices, whether the inner radius
 * is used, and the side count each become a variable, and one SketchPolygon.Create call then uses
 * all four by name.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Commands;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class CreatePolygonScriptGenerator : ScriptGenerator<CreatePolygonCommandInitializer>
  {
    public override string GenerateScript(CreatePolygonCommandInitializer initializer)
    {
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.AppendLine(string.Format("startVertex = {0}", ScriptingHelper.GenerateCodeForParameter((object) initializer.StartVertex)));
      stringBuilder.AppendLine(string.Format("endVertex = {0}", ScriptingHelper.GenerateCodeForParameter((object) initializer.EndVertex)));
      stringBuilder.AppendLine(string.Format("useInnerRadius = {0}", ScriptingHelper.GenerateCodeForParameter((object) initializer.UseInternalRadius)));
      stringBuilder.AppendLine(string.Format("numSides = {0}", ScriptingHelper.GenerateCodeForParameter((object) initializer.PolygonSides)));
      // The call refers to the four variable names written above, so those names and this line
      // must change together; this format string has no arguments to fill in.
      stringBuilder.AppendLine(string.Format("result = SketchPolygon.Create(startVertex, endVertex, useInnerRadius, numSides)"));
      return stringBuilder.ToString();
    }
  }
}
