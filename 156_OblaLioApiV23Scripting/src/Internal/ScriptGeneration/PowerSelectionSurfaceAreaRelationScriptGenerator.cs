/*
 * Records a by-surface-area body search over all bodies: FromSeed uses the seed items' selection
 * as the reference, otherwise the stored SurfaceArea value, and the comparison is written as the
 * SearchCriteria.SizeComparison member returned by SearchCriteriaHelper.GetExternal.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.PowerSelection;
using OblaLio.Inference;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class PowerSelectionSurfaceAreaRelationScriptGenerator : ScriptGenerator<SurfaceAreaRelationScripter>
    {
        public override string GenerateScript(SurfaceAreaRelationScripter initializer)
        {
            // The options argument is fixed to searching all bodies, whatever the scripter's
            // state.
            var searchInfoString = "PowerSelectOptions(True)";
            // Both branches emit BySurfaceArea and pass the area through GenerateCodeForLength2.
            return initializer.FromSeed ?
                $"PowerSelection.Bodies.BySurfaceArea({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoString}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(initializer.Comparison)})" :
                $"PowerSelection.Bodies.BySurfaceArea({ScriptingHelper.GenerateCodeForLength2(initializer.SurfaceArea)}, \n\t{searchInfoString}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(initializer.Comparison)})";
        }
    }
}
