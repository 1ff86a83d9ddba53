/*
 * Builds a script that sets merge and snap options on a BlockingBlendOptions object, assigns the
 * evaluations selection and calls BlockingBlend.Execute.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class BlockingBlendScriptGenerator : ScriptGenerator<BlockingBlendCommandInitializer>
  {
    public override string GenerateScript(BlockingBlendCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("options = BlockingBlendOptions()");
      builder.AppendLine("options.MergeOptions = " + ScriptingHelper.GenerateCodeForParameter(initializer.MergeOptions));
      // The script option is named SnapAssociated, while the initializer property it comes from is
      // SnapAssociation.
      builder.AppendLine("options.SnapAssociated = " + ScriptingHelper.GenerateCodeForParameter(initializer.SnapAssociation));
      ICommandInfo scriptInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      // Empty when there is no command info; otherwise it is a leading comma and the name,
      // appended after options in the call.
      string defaultString = scriptInfo == null ? string.Empty : ", " + scriptInfo.Name;

      builder.AppendLine("selection = " + initializer.Evaluations.GenerateSelection());
      builder.AppendLine("result = BlockingBlend.Execute(selection, options" + defaultString + ")");

      return builder.ToString();
    }
  }
}
