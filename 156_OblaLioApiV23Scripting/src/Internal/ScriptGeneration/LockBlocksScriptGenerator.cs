/*
 * Builds a script that assigns the block selection and a locked flag, then calls
 * LockBlocks.Execute with both.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class LockBlocksScriptGenerator : ScriptGenerator<LockBlockVolumesCommandInitializer>
  {
    public override string GenerateScript(LockBlockVolumesCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("blockSelection = " + initializer.BlockSelection.GenerateSelection());
      // The flag is written with C# default string formatting, not with a ScriptingHelper
      // formatter.
      builder.AppendLine($"locked = {initializer.Locked}");
      builder.AppendLine("result = LockBlocks.Execute(blockSelection, locked)");

      return builder.ToString();
    }
  }
}
