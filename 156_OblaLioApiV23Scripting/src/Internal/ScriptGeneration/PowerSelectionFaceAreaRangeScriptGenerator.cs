/*
 * Builds the script text for selecting faces by area range. When FromSeed is set, the seed faces
 * serve as the reference. Otherwise the Min and Max bounds are written as length code. Either way
 * the options text from the shared helper is passed as the last argument.
 */
using OblaLio.Api.Scripting;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class PowerSelectionFaceAreaRangeScriptGenerator : ScriptGenerator<Inference.FaceAreaRangeScripter>
  {
    public override string GenerateScript(Inference.FaceAreaRangeScripter initializer)
    {
      string searchInfoCode = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, initializer.FromSeed);
      if (initializer.FromSeed)
      {
        string selection = ScriptingHelper.GenerateSelection(initializer.SeedItems);

        return
          $"PowerSelection.Faces.ByAreaRange({selection}, \n\t{searchInfoCode})";
      }
      // The bounds go through GenerateCodeForLength2 rather than GenerateCodeForLength, which the
      // other generators here use for single radii.
      return
        $"PowerSelection.Faces.ByAreaRange({ScriptingHelper.GenerateCodeForLength2(initializer.Min)}, {ScriptingHelper.GenerateCodeForLength2(initializer.Max)}, \n\t{searchInfoCode})";

    }
  }
}
