/*
 * Builds the script text for selecting round faces. The comparison decides which call is emitted:
 * a radius comparison, a variable-round search or a round chain. The first argument is the seed
 * selection when FromSeed is set, otherwise the Radius written as length code. Both comparison and
 * filter are mapped through SearchCriteriaHelper.GetExternal to script enum names.
 */
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class PowerSelectionRoundScriptGenerator : ScriptGenerator<Inference.FilletFaceScripter>
  {
    public override string GenerateScript(Inference.FilletFaceScripter scripter)
    {
      // The seed flag is passed only when FromSeed is set and the comparison is not VariableRound.
      // ByVariableRound takes no seed argument, so its options are built as for a search without
      // seeds.
      string searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(scripter.SearchInfo, scripter.SeedItems, (scripter.FromSeed && scripter.Comparison != Inference.FilletFaceRelation.FilletComparison.VariableRound));
      // This text is computed for every branch, but ByVariableRound does not use it.
      string radiusCode = scripter.FromSeed ? ScriptingHelper.GenerateSelection(scripter.SeedItems) : ScriptingHelper.GenerateCodeForLength(scripter.Radius);

      switch (scripter.Comparison)
      {
        case Inference.FilletFaceRelation.FilletComparison.Greater:
        case Inference.FilletFaceRelation.FilletComparison.Less:
          return
            $"PowerSelection.Faces.ByRoundRadius({radiusCode}, \n\t{searchInfoCode}, \n\tSearchCriteria.SizeComparison.{PowerSelection.SearchCriteriaHelper.GetExternal(scripter.Comparison)}, \n\tSearchCriteria.RoundType.{PowerSelection.SearchCriteriaHelper.GetExternal(scripter.Filter)})";
        case Inference.FilletFaceRelation.FilletComparison.VariableRound:
          return $"PowerSelection.Faces.ByVariableRound({searchInfoCode}, \n\tSearchCriteria.RoundType.{PowerSelection.SearchCriteriaHelper.GetExternal(scripter.Filter)})";
        case Inference.FilletFaceRelation.FilletComparison.RoundChain:
          // Neither the options text nor the filter is written for a round chain.
          return $"PowerSelection.Faces.ByRoundChain({radiusCode})";
      }

      // Any comparison other than the four listed, for example one added to FilletComparison
      // later, throws here.
      throw new System.ArgumentOutOfRangeException();
    }
  }
}
