/*
 * Records a by-volume body search. With FromSeed the seed items' selection is the reference,
 * otherwise the stored volume is written through GenerateCodeForLength; both forms search all
 * bodies and name the comparison by the SearchCriteria.SizeComparison member from
 * SearchCriteriaHelper.GetExternal.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.PowerSelection;
using OblaLio.Inference;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class PowerSelectionBodyVolumeRelationScriptGenerator : ScriptGenerator<BodyVolumeRelationScripter>
    {
        public override string GenerateScript(BodyVolumeRelationScripter initializer)
        {
            var searchInfoString = "PowerSelectOptions(True)";
            return initializer.FromSeed ?
                $"PowerSelection.Bodies.ByVolume({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoString}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(initializer.Comparison)})" :
                $"PowerSelection.Bodies.ByVolume({ScriptingHelper.GenerateCodeForLength(initializer.Volume)}, \n\t{searchInfoString}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(initializer.Comparison)})";
        }
    }
}
