/*
 * Builds a script that fills an AlignBlockVerticesOptions object with the align type, assigns the
 * vertex and reference selections, and calls AlignBlockVertices.Execute. The command-info name is
 * added as a last argument when one is set.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class AlignBlockVerticesScriptGenerator : ScriptGenerator<AlignBlockVerticesCommandInitializer>
  {
    public override string GenerateScript(AlignBlockVerticesCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("options = AlignBlockVerticesOptions()");
      builder.AppendLine("options.AlignType = " + ScriptingHelper.GenerateCodeForParameter(initializer.Type));
      ICommandInfo scriptInfo = ((EvalTrackerCommandInitializer)initializer).CommandInfo;
      // Example: a command info named info1 turns the call into Execute(vertices,
      // referenceObjects, options, info1); without one the argument is left out.
      string defaultString = scriptInfo == null ? string.Empty : ", " + scriptInfo.Name;

      builder.AppendLine("vertices = " + initializer.BlockVertices.GenerateSelection());
      builder.AppendLine("referenceObjects = " + initializer.ReferenceObjects.GenerateSelection());
      builder.AppendLine("result = AlignBlockVertices.Execute(vertices, referenceObjects, options" + defaultString + ")");

      return builder.ToString();
    }
  }
}
