/*
 * Builds a script that assigns the blocking selection and passes it alone to
 * CheckFixBlocks.Execute; no options and no command-info name are written.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class CheckFixBlocksScriptGenerator : ScriptGenerator<CheckFixBlocksCommandInitializer>
  {
    public override string GenerateScript(CheckFixBlocksCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine($"blockingSelection = {initializer.BlockingSelection.GenerateSelection()}");
      builder.AppendLine($"result = CheckFixBlocks.Execute(blockingSelection)");

      return builder.ToString();
    }
  }
}
