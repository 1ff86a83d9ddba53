/*
 * Builds the script text for selecting faces by mesh control size. The first argument is either
 * the seed selection or the Radius written as length code, depending on FromSeed. The internal
 * comparison is mapped through SearchCriteriaHelper.GetExternal to the SizeComparison member name
 * written into the script.
 */
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class PowerSelectionFaceMeshSizeControlScriptGenerator : ScriptGenerator<Inference.MeshFaceControlElementSizeScripter>
  {
    public override string GenerateScript(Inference.MeshFaceControlElementSizeScripter initializer)
    {
      string searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, initializer.FromSeed);
      if (initializer.FromSeed)
      {
        return $"PowerSelection.Faces.WithMeshControlSize({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoCode}, \n\tSearchCriteria.SizeComparison.{PowerSelection.SearchCriteriaHelper.GetExternal(initializer.Comparison)})";
      }
      // On this path the size to compare against is the Radius value, not a seed face.
      return $"PowerSelection.Faces.WithMeshControlSize({ScriptingHelper.GenerateCodeForLength(initializer.Radius)}, \n\t{searchInfoCode}, \n\tSearchCriteria.SizeComparison.{PowerSelection.SearchCriteriaHelper.GetExternal(initializer.Comparison)})";
    }
  }
}
