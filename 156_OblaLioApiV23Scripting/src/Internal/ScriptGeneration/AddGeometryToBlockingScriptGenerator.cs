/*
 * Builds a two-line Python-style script that stores the bodies selection and passes it to
 * AddGeometryToBlocking.Execute, keeping the return value in result.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class AddGeometryToBlockingScriptGenerator : ScriptGenerator<AddGeometryToBlockingCommandInitializer>
  {
    public override string GenerateScript(AddGeometryToBlockingCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine($"selection = {initializer.Bodies.GenerateSelection()}");
      builder.AppendLine("result = AddGeometryToBlocking.Execute(selection)");

      return builder.ToString();
    }
  }
}
