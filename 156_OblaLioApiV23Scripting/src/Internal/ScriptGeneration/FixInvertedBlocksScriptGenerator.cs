/*
 * Builds a script that assigns the blocking selection and passes it as the only argument to
 * FixInvertedBlocks.Execute; no command-info name is appended.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class FixInvertedBlocksScriptGenerator : ScriptGenerator<FixInvertedBlocksCommandInitializer>
  {
    public override string GenerateScript(FixInvertedBlocksCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("blockingSelection = " + initializer.BlockingSelection.GenerateSelection());
      builder.AppendLine("result = FixInvertedBlocks.Execute(blockingSelection)");

      return builder.ToString();
    }
  }
}
