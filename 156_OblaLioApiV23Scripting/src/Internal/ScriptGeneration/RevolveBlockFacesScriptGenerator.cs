/*
 * Builds a script that sets DoProjection on a RevolveBlockFaceOptions object, assigns the axis,
 * spin angle, selection and up-to selection, and calls RevolveBlockFaces.Execute.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class RevolveBlockFacesScriptGenerator : ScriptGenerator<RevolveBlockFacesCommandInitializer>
  {
    public override string GenerateScript(RevolveBlockFacesCommandInitializer initializer)
    {
      ICommandInfo scriptInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      string defaultString = scriptInfo == null ? string.Empty : ", " + scriptInfo.Name;

      StringBuilder builder = new StringBuilder();
      builder.AppendLine("options = RevolveBlockFaceOptions()");
      builder.AppendLine("options.DoProjection = " + ScriptingHelper.GenerateCodeForBoolean(initializer.DoProjection));
      builder.AppendLine("axis = " + ScriptingHelper.GenerateCodeForParameter(initializer.Axis));
      // SpinAngle goes to the angle formatter as it is, without the Angle.ToRadians step that the
      // match generators use.
      builder.AppendLine("angle = " + ScriptingHelper.GenerateCodeForAngle(initializer.SpinAngle));
      builder.AppendLine("selection = " + initializer.Selection.GenerateSelection());
      builder.AppendLine("upToSelection = " + initializer.UpToSelection.GenerateSelection());
      // The argument order is selection, upToSelection, axis, angle, options, then the
      // command-info name when present, which differs from the order in which the variables are
      // assigned.
      builder.AppendLine("result = RevolveBlockFaces.Execute(selection, upToSelection, axis, angle, options" + defaultString + ")");

      return builder.ToString();
    }
  }
}
