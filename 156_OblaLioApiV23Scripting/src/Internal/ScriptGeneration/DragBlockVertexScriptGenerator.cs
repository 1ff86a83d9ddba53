/*
 * Builds a script that assigns the selection and the start and end lines, then calls
 * DragBlockVertex.Execute with them.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class DragBlockVertexScriptGenerator : ScriptGenerator<DragBlockVertexCommandInitializer>
  {
    public override string GenerateScript(DragBlockVertexCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("selection = " + initializer.Selection.GenerateSelection());
      // Both lines go through the general parameter formatter; no options object and no
      // command-info name are written.
      builder.AppendLine("startLine = " + ScriptingHelper.GenerateCodeForParameter(initializer.StartLine));
      builder.AppendLine("endLine = " + ScriptingHelper.GenerateCodeForParameter(initializer.EndLine));
      builder.AppendLine("result = DragBlockVertex.Execute(selection, startLine, endLine)");

      return builder.ToString();
    }
  }
}
