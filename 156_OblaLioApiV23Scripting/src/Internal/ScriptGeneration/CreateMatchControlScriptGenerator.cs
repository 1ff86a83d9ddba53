/*
 * Builds a script that copies the match inputs into a CreateMatchControlOptions object and assigns
 * the high faces, low faces, axis and vertex point selections. It then calls
 * CreateMatchControl.Execute with those selections in that order, followed by options.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Numeric;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class CreateMatchControlScriptGenerator : ScriptGenerator<AmiCreateMatchControlCommandInitializer>
  {
    public override string GenerateScript(AmiCreateMatchControlCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("options = CreateMatchControlOptions()");
      builder.AppendLine("options.Transformation = " + ScriptingHelper.GenerateCodeForParameter(initializer.Inputs.MatchTransformation));
      // The tolerance is written with the double formatter, while the other inputs use the general
      // parameter formatter.
      builder.AppendLine("options.Tolerance = " + ScriptingHelper.GenerateCodeForDouble(initializer.Inputs.MatchDefaultTolerance));
      // The rotation angle passes through Angle.ToRadians before formatting, so
      // GenerateCodeForAngle receives radians. RevolveBlockFacesScriptGenerator passes its angle
      // without this step.
      builder.AppendLine("options.RotationAngle = " + ScriptingHelper.GenerateCodeForAngle(Angle.ToRadians(initializer.Inputs.RotationAngle)));
      builder.AppendLine("options.HighPoint = " + ScriptingHelper.GenerateCodeForParameter(initializer.Inputs.HighPoint));
      builder.AppendLine("options.LowPoint = " + ScriptingHelper.GenerateCodeForParameter(initializer.Inputs.LowPoint));
      ICommandInfo scriptInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      // When CommandInfo is set, its name becomes a sixth argument after options.
      string defaultString = scriptInfo == null ? string.Empty : ", " + scriptInfo.Name;

      builder.AppendLine("highFaces = " + initializer.HighFaces.GenerateSelection());
      builder.AppendLine("lowFaces = " + initializer.LowFaces.GenerateSelection());
      builder.AppendLine("axis = " + initializer.Axis.GenerateSelection());
      builder.AppendLine("vertexPoints = " + initializer.VertexPoints.GenerateSelection());
      builder.AppendLine("result = CreateMatchControl.Execute(highFaces, lowFaces, axis, vertexPoints, options" + defaultString + ")");

      return builder.ToString();
    }
  }
}
