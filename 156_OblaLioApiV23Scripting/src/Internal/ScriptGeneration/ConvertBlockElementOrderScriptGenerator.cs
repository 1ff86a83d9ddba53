/*
 * Builds a script that sets UseMidsideNodes on a ConvertBlockElementOrderOptions object, assigns
 * the block selection and calls ConvertBlockElementOrder.Execute. The command-info name is
 * appended as a last argument when one is set.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class ConvertBlockElementOrderScriptGenerator : ScriptGenerator<ConvertBlockElementOrderCommandInitializer>
  {
    public override string GenerateScript(ConvertBlockElementOrderCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("options = ConvertBlockElementOrderOptions()");
      builder.AppendLine("options.UseMidsideNodes = " + ScriptingHelper.GenerateCodeForParameter(initializer.UseMidsideNodes));
      ICommandInfo scriptInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      // A null command info yields an empty string, so the call then ends at options.
      string defaultString = scriptInfo == null ? string.Empty : ", " + scriptInfo.Name;
      
      builder.AppendLine("blockSelection = " + initializer.Blocks.GenerateSelection());
      builder.AppendLine("result = ConvertBlockElementOrder.Execute(blockSelection, options" + defaultString + ")");

      return builder.ToString();
    }
  }
}
