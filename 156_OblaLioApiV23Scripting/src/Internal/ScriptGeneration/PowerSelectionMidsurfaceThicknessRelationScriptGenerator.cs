/*
 * Records a by-midsurface-thickness body search over all bodies, using the seed items' selection
 * as reference when FromSeed is set and otherwise the stored thickness written through
 * GenerateCodeForLength2, with the comparison named as a SearchCriteria.SizeComparison member.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.PowerSelection;
using OblaLio.Inference;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class PowerSelectionMidsurfaceThicknessRelationScriptGenerator : ScriptGenerator<MidsurfaceBodyThicknessRelationScripter>
    {
        public override string GenerateScript(MidsurfaceBodyThicknessRelationScripter initializer)
        {
            var searchInfoString = "PowerSelectOptions(True)";
            return initializer.FromSeed ?
                $"PowerSelection.Bodies.ByMidsurfaceThickness({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoString}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(initializer.Comparison)})" :
                $"PowerSelection.Bodies.ByMidsurfaceThickness({ScriptingHelper.GenerateCodeForLength2(initializer.Thickness)}, \n\t{searchInfoString}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(initializer.Comparison)})";
        }

    }
}
