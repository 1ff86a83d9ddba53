/*
 * Maps a body inferred-relation type to a PowerSelection.Bodies call that searches all bodies.
 * Solid and surface relations need no seed; the color relation, and the mesh-operation relation
 * when seed items exist, pass a selection of the seed items; the remaining listed types give null.
 */
using System;
using OblaLio.Api.Scripting;
using OblaLio.Inference;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class PowerSelectionBodyRelationScriptGenerator : ScriptGenerator<BodyRelationScripter>
    {
        public override string GenerateScript(BodyRelationScripter initializer)
        {
            var searchInfoString = "PowerSelectOptions(True)";
            switch (initializer.RelationType)
            {
                case BodyInferredRelation.RelationType.IsSolid:
                    return $"PowerSelection.Bodies.AllSolidBodies({searchInfoString})";
                case BodyInferredRelation.RelationType.IsSurface:
                    return $"PowerSelection.Bodies.AllSurfaceBodies({searchInfoString})";
                case BodyInferredRelation.RelationType.Color:
                    // The options argument goes on a new tab-indented line after the seed
                    // selection.
                    return $"PowerSelection.Bodies.ByColor({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoString})";
                case BodyInferredRelation.RelationType.None:
                    return null;
                case BodyInferredRelation.RelationType.ContainsMeshOperation:
                    searchInfoString = "PowerSelectOptions(True)";
                    return initializer.SeedItems != null ? $"PowerSelection.Bodies.WithMeshControl({ScriptingHelper.GenerateSelection(initializer.SeedItems)}, \n\t{searchInfoString})" : $"PowerSelection.Bodies.WithMeshControl({searchInfoString})";
                // These size-based types yield null here; the volume, surface area and midsurface
                // thickness searches are written by their own generators in this document.
                case BodyInferredRelation.RelationType.Volume:
                case BodyInferredRelation.RelationType.SurfaceArea:
                case BodyInferredRelation.RelationType.MidsurfaceThickness:
                case BodyInferredRelation.RelationType.MeshControlSize:
                    return null;
                default:
                    // Any enum value not listed above throws.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
