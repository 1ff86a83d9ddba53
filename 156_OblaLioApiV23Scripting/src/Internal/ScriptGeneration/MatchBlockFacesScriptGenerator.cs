/*
 * Builds a script that copies the match inputs into a MatchBlockFacesOptions object and assigns
 * the high faces, low faces and axis selections. It then calls MatchBlockFaces.Execute, appending
 * the command-info name when one is set.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using EvalTrackerCommandInitializer = OblaLio.Commands.Script.EvalTrackerCommandInitializer;
using OblaLio.Numeric;
using ScriptingHelper = OblaLio.Api.V23.Scripting.Internal.ScriptingHelper;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class MatchBlockFacesScriptGenerator : ScriptGenerator<BlockMeshMatchParamsCommandInitializer>
  {
    public override string GenerateScript(BlockMeshMatchParamsCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("options = MatchBlockFacesOptions()");
      builder.AppendLine("options.Transformation = " + ScriptingHelper.GenerateCodeForParameter(initializer.Inputs.MatchTransformation));
      builder.AppendLine("options.Tolerance = " + ScriptingHelper.GenerateCodeForDouble(initializer.Inputs.MatchDefaultTolerance));
      // The option here is named Angle, while CreateMatchControlOptions uses RotationAngle; the
      // input is converted with Angle.ToRadians first.
      builder.AppendLine("options.Angle = " + ScriptingHelper.GenerateCodeForAngle(Angle.ToRadians(initializer.Inputs.RotationAngle)));
      builder.AppendLine("options.HighPoint = " + ScriptingHelper.GenerateCodeForParameter(initializer.Inputs.HighPoint));
      builder.AppendLine("options.LowPoint = " + ScriptingHelper.GenerateCodeForParameter(initializer.Inputs.LowPoint));
      OblaLio.Commands.Script.ICommandInfo scriptInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      string defaultString = scriptInfo == null ? string.Empty : ", " + scriptInfo.Name;
      

      builder.AppendLine("highFaces = " + initializer.HighFaces.GenerateSelection());
      builder.AppendLine("lowFaces = " + initializer.LowFaces.GenerateSelection());
      builder.AppendLine("axis = " + initializer.Axis.GenerateSelection());
      // Unlike CreateMatchControl, no vertex point selection is passed.
      builder.AppendLine("result = MatchBlockFaces.Execute(highFaces, lowFaces, axis, options" + defaultString + ")");

      return builder.ToString();
    }
  }
}
