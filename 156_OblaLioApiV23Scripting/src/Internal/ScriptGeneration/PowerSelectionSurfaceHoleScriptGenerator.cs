/*
 * Builds the script text for selecting faces by surface hole radius. When FromSeed is set, the
 * seed faces are the reference and the options are built with the seed flag. Otherwise the Radius
 * is written as length code and the options are built without it. Both paths map the comparison
 * through SearchCriteriaHelper.GetExternal.
 */
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class PowerSelectionSurfaceHoleScriptGenerator : ScriptGenerator<Inference.HoleFaceScripter>
  {
    public override string GenerateScript(Inference.HoleFaceScripter scripter)
    {
      var comparison = scripter.Comparison;

      if (scripter.FromSeed)
      {
        string selection = ScriptingHelper.GenerateSelection(scripter.SeedItems);
        return
          $"PowerSelection.Faces.BySurfaceHoleRadius({selection}, \n\t{PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(scripter.SearchInfo, scripter.SeedItems, true)}, \n\tSearchCriteria.SizeComparison.{PowerSelection.SearchCriteriaHelper.GetExternal(comparison)})";
      }

      // The helper is called without the third argument here, so these options do not refer to
      // seed items as reference.
      return
        $"PowerSelection.Faces.BySurfaceHoleRadius({ScriptingHelper.GenerateCodeForLength(scripter.Radius)}, \n\t{PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(scripter.SearchInfo, scripter.SeedItems)}, \n\tSearchCriteria.SizeComparison.{PowerSelection.SearchCriteriaHelper.GetExternal(comparison)})";

    }
  }
}
