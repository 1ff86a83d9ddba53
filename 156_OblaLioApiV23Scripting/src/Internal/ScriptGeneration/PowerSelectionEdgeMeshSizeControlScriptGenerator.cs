/*
 * Records an edge search by mesh control size, comparing against the seed items' selection when
 * FromSeed is set, otherwise against the stored radius written as a length.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.PowerSelection;
using OblaLio.Inference;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class PowerSelectionEdgeMeshSizeControlScriptGenerator : ScriptGenerator<MeshEdgeControlElementSizeScripter>
    {
        public override string GenerateScript(MeshEdgeControlElementSizeScripter initializer)
        {
            // Passing FromSeed as bySeed means seed mode builds the options only from the
            // explicitly scripted other bodies, not from the seeds' parent bodies.
            var searchInfoString = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(
                initializer.SearchInfo, initializer.SeedItems, initializer.FromSeed);
            return initializer.FromSeed ?
                $"PowerSelection.Edges.WithMeshControlSize({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoString}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(initializer.Comparison)})" :
                $"PowerSelection.Edges.WithMeshControlSize({ScriptingHelper.GenerateCodeForLength(initializer.Radius)}, \n\t{searchInfoString}, \n\tSearchCriteria.SizeComparison.{SearchCriteriaHelper.GetExternal(initializer.Comparison)})";
        }
    }
}
