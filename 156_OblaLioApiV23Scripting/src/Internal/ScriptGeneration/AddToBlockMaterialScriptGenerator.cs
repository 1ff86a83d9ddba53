/*
 * Builds a script that assigns the block and material selections to variables and calls
 * AddToBlockMaterial.Execute with them in that order. Unlike the option-based generators, it
 * passes no options object and no command-info name.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class AddToBlockMaterialScriptGenerator : ScriptGenerator<AddToBlockMaterialCommandInitializer>
  {
    public override string GenerateScript(AddToBlockMaterialCommandInitializer initializer)
    {
      StringBuilder builder = new StringBuilder();
      builder.AppendLine("blockSelection = " + initializer.BlockSelection.GenerateSelection());
      builder.AppendLine("material = " + initializer.BlockMaterial.GenerateSelection());
      builder.AppendLine("result = AddToBlockMaterial.Execute(blockSelection, material)");

      return builder.ToString();
    }
  }
}
