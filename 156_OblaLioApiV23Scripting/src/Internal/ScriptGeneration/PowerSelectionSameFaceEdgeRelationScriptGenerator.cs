/*
 * Builds the script text that selects edges on one face whose length equals that of the seed
 * edges. The seed selection, a selection made from the given Face and the options text are joined
 * in that order, and the size comparison is fixed to Equal.
 */
using OblaLio.Api.Scripting;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class PowerSelectionSameFaceEdgeRelationScriptGenerator : ScriptGenerator<Inference.SameFaceEdgeRelationScripter>
  {
    public override string GenerateScript(Inference.SameFaceEdgeRelationScripter initializer)
    {
      string searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, true);

      return
        $"PowerSelection.Edges.ByLengthSameFace({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{ScriptingHelper.GenerateSelection(initializer.Face.List())}, \n\t{searchInfoCode}, \n\tSearchCriteria.SizeComparison.{(global::OblaLio.Api.V23.SearchCriteria.SizeComparison.Equal)})";
    }
  }
}
