/*
 * Builds a script that assigns the blocking selection, file name and file format, then calls
 * SaveBlocking.Execute with all three.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class SaveBlockingScriptGenerator : ScriptGenerator<SaveBlockingCommandInitializer>
  {
    public override string GenerateScript(SaveBlockingCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();

      // The name is wrapped as a raw string literal, so backslashes stay literal: dir\x.ext
      // becomes r"dir\x.ext".
      string fileName = $"r\"{initializer.FileName}\"";
      builder.AppendLine("blockingSelection = " + initializer.BlockingSelection.GenerateSelection());
      builder.AppendLine("fileName = " + fileName);

      // fileFormat holds the set format, or None when no format is set.
      if (initializer.FileFormat != null)
      {
        // The format is wrapped as a raw string literal in the same way as the file name.
        string format = $"r\"{initializer.FileFormat}\"";
        builder.AppendLine("fileFormat = " + format);
      }
      else
      {
        builder.AppendLine("fileFormat = None");
      }

      builder.AppendLine("result = SaveBlocking.Execute(blockingSelection, fileName, fileFormat)");

      return builder.ToString();
    }
  }
}
