/*
 * Builds a script that assigns the high and low vertex selections and calls
 * MatchBlockVertex.Execute with them in that order; no options object and no command-info name are
 * written.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class MatchBlockVertexScriptGenerator : ScriptGenerator<BlockMeshMatchVertexCommandInitializer>
  {
    public override string GenerateScript(BlockMeshMatchVertexCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("highVertex = " + initializer.HighVertex.GenerateSelection());
      builder.AppendLine("lowVertex = " + initializer.LowVertex.GenerateSelection());

      builder.AppendLine("result = MatchBlockVertex.Execute(highVertex, lowVertex)");

      return builder.ToString();
    }
  }
}
