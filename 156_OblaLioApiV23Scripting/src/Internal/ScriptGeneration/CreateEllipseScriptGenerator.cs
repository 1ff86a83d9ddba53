using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  /// <summary>
  /// Records a sketch ellipse as SketchEllipse.Create: its center, the directions of its axes and
  /// their radii (the lengths of the initializer's axis vectors).
  /// </summary>
  public class CreateEllipseScriptGenerator : ScriptGenerator<CreateEllipseCommandInitializer>
  {
    public override string GenerateScript(CreateEllipseCommandInitializer initializer)
    {
      var str = new System.Text.StringBuilder();
      str.AppendLine(string.Format("center = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.StartVertex)));
      str.AppendLine(string.Format("majorDir = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.MajorAxis.Direction)));
      str.AppendLine(string.Format("minorDir = {0}", ScriptingHelper.GenerateCodeForParameter(initializer.MinorAxis.Direction)));
      str.AppendLine(string.Format("result = SketchEllipse.Create(center, majorDir, minorDir, {0}, {1})",
        ScriptingHelper.GenerateCodeForLength(initializer.MajorAxis.Magnitude), ScriptingHelper.GenerateCodeForLength(initializer.MinorAxis.Magnitude)));
      return str.ToString();
    }
  }
}
