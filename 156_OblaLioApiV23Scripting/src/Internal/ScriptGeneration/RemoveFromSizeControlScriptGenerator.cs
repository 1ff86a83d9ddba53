/*
 * Builds a script that assigns the objects selection and calls RemoveFromSizeControl.Execute with
 * it, without an options object.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class RemoveFromSizeControlScriptGenerator : ScriptGenerator<AmiRemoveFromSizeControlCommandInitializer>
  {
    public override string GenerateScript(AmiRemoveFromSizeControlCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      ICommandInfo scriptInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      // Example: a command info named info1 gives Execute(objects, info1); with none the call is
      // Execute(objects).
      string defaultString = scriptInfo == null ? string.Empty : ", " + scriptInfo.Name;
      
      builder.AppendLine("objects = " + initializer.Objects.GenerateSelection());
      builder.AppendLine("result = RemoveFromSizeControl.Execute(objects" + defaultString + ")");

      return builder.ToString();
    }
  }
}
