/*
 * Builds a script that sets ElementShape on a ConvertBlockElementShapeOptions object, assigns the
 * face selection and calls ConvertBlockElementShape.Execute.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class ConvertBlockElementShapeScriptGenerator : ScriptGenerator<ConvertBlockElementShapeCommandInitializer>
  {
    public override string GenerateScript(ConvertBlockElementShapeCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("options = ConvertBlockElementShapeOptions()");
      builder.AppendLine("options.ElementShape = " + ScriptingHelper.GenerateCodeForParameter(initializer.ElementShape));
      ICommandInfo scriptInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      // Holds ", " plus the command-info name, or nothing when there is no command info, and is
      // appended after options.
      string defaultString = scriptInfo == null ? string.Empty : ", " + scriptInfo.Name;

      builder.AppendLine("faceSelection = " + initializer.FaceSelection.GenerateSelection());
      builder.AppendLine("result = ConvertBlockElementShape.Execute(faceSelection, options" + defaultString + ")");

      return builder.ToString();
    }
  }
}
