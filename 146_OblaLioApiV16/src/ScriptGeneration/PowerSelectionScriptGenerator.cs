/*
 * Generates PowerSelection script calls for body and edge searches. Each generator formats one
 * PowerSelection.Bodies or PowerSelection.Edges call whose first argument is either the seed items
 * or a numeric value, chosen by FromSeed, followed by a PowerSelectOptions argument and, for size
 * searches, a SizeComparison member name from GetExternal. Only the edge mesh-size generator
 * builds its options from SearchInfo through the helper; the body generators write the fixed
 * PowerSelectOptions(True). A null result from the body-relation generator means the relation gets
 * no script.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.PowerSelection;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Inference;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class PowerSelectionScriptGeneratorHelper
    {
        /// <summary>
        /// SearchAllBodiesScripting wins over everything and gives the unfiltered True form. For a
        /// seed search only OtherBodiesScripting is listed, and an empty list gives a bare False.
        /// Otherwise the parent bodies of the seed items are joined with OtherBodiesScripting, and
        /// an empty result gives True. For example, two seed faces on one body give a list of that
        /// body twice, since nothing here removes duplicates.
        /// </summary>
        public static string GenerateSearchInfoScript(SearchInfo info, ICollection<IEvaluation> seedItems, bool bySeed = false)
        {
            if (info.SearchAllBodiesScripting)
            {
                // script not filtered by component
                return "PowerSelectOptions(True)";
            }
            if (bySeed)
            {
                if (info.OtherBodiesScripting != null && info.OtherBodiesScripting.Count > 0)
                    return string.Format("PowerSelectOptions(False, {0})", info.OtherBodiesScripting.GenerateSelection());
                return "PowerSelectOptions(False)";
            }
            else
            {
                // seedItems itself must not be null here; null items and items whose parent is not
                // an INominalBody are skipped.
                List<INominalBody> seedBodies = seedItems.Where(s => s != null && s.Parent is INominalBody).Select(s => s.Parent as INominalBody).ToList();
                if (info.OtherBodiesScripting != null)
                    seedBodies.AddRange(info.OtherBodiesScripting);
                // With no bodies at all the value search falls back to searching everything,
                // unlike the seed branch, which writes False.
                if (seedBodies.Count == 0)
                    return "PowerSelectOptions(True)";
                return string.Format("PowerSelectOptions(False, {0})", seedBodies.GenerateSelection());
            }
        }
    }

    public class PowerSelectionMidsurfaceThicknessRelationScriptGenerator : ScriptGenerator<MidsurfaceBodyThicknessRelationScripter>
    {
        public override string GenerateScript(MidsurfaceBodyThicknessRelationScripter initializer)
        {
            // The options argument is fixed, so SearchInfo has no effect on this script.
            string searchOptionInfo = "PowerSelectOptions(True)";
            if (initializer.FromSeed)
                return string.Format("PowerSelection.Bodies.ByMidsurfaceThickness({0}, \n\t{1}, \n\tSearchCriteria.SizeComparison.{2})",
                    initializer.SeedItems.GenerateSelection(), searchOptionInfo, initializer.Comparison.GetExternal());
            return string.Format("PowerSelection.Bodies.ByMidsurfaceThickness({0}, \n\t{1}, \n\tSearchCriteria.SizeComparison.{2})",
                initializer.Thickness.GenerateCodeForLength2(), searchOptionInfo, initializer.Comparison.GetExternal());
        }
    }

    public class PowerSelectionBodyVolumeRelationScriptGenerator : ScriptGenerator<BodyVolumeRelationScripter>
    {
        public override string GenerateScript(BodyVolumeRelationScripter initializer)
        {
            string searchOptionInfo = "PowerSelectOptions(True)";
            if (initializer.FromSeed)
                return string.Format("PowerSelection.Bodies.ByVolume({0}, \n\t{1}, \n\tSearchCriteria.SizeComparison.{2})",
                    initializer.SeedItems.GenerateSelection(), searchOptionInfo, initializer.Comparison.GetExternal());
            // A value search writes Volume through the length formatter as the first argument.
            return string.Format("PowerSelection.Bodies.ByVolume({0}, \n\t{1}, \n\tSearchCriteria.SizeComparison.{2})",
                initializer.Volume.GenerateCodeForLength(), searchOptionInfo, initializer.Comparison.GetExternal());
        }
    }

    public class PowerSelectionSurfaceAreaRelationScriptGenerator : ScriptGenerator<SurfaceAreaRelationScripter>
    {
        public override string GenerateScript(SurfaceAreaRelationScripter initializer)
        {
            string searchOptionInfo = "PowerSelectOptions(True)";
            if (initializer.FromSeed)
                return string.Format("PowerSelection.Bodies.BySurfaceArea({0}, \n\t{1}, \n\tSearchCriteria.SizeComparison.{2})",
                    initializer.SeedItems.GenerateSelection(), searchOptionInfo, initializer.Comparison.GetExternal());
            // A value search writes SurfaceArea through the area-style length formatter.
            return string.Format("PowerSelection.Bodies.BySurfaceArea({0}, \n\t{1}, \n\tSearchCriteria.SizeComparison.{2})",
                initializer.SurfaceArea.GenerateCodeForLength2(), searchOptionInfo, initializer.Comparison.GetExternal());
        }
    }

    public class PowerSelectionBodyRelationScriptGenerator : ScriptGenerator<BodyRelationScripter>
    {
        public override string GenerateScript(BodyRelationScripter initializer)
        {
            string searchOptionInfo = "PowerSelectOptions(True)";
            // Each relation maps to one script call or to null; any value not listed reaches the
            // default and throws.
            switch (initializer.RelationType)
            {
                case BodyInferredRelation.RelationType.AllSolidBodies:
                    return string.Format("PowerSelection.Bodies.AllSolidBodies({0})", searchOptionInfo);
                case BodyInferredRelation.RelationType.AllSurfaceBodies:
                    return string.Format("PowerSelection.Bodies.AllSurfaceBodies({0})", searchOptionInfo);
                case BodyInferredRelation.RelationType.ByColor:
                    // The placeholders are swapped, so the seed selection comes first and the
                    // options second.
                    return string.Format("PowerSelection.Bodies.ByColor({1}, \n\t{0})", searchOptionInfo, initializer.SeedItems.GenerateSelection());
                case BodyInferredRelation.RelationType.WithMesh:
                    //this essentially gives up as CAE does not expose a search option for this one and I don't want to repro it here.
                    return null;
                case BodyInferredRelation.RelationType.WithMeshControl:
                    {
                        searchOptionInfo = "PowerSelectOptions(True)";
                        // With seed items the call takes them before the options; a null SeedItems
                        // gives the options-only form.
                        if (initializer.SeedItems != null)
                        {
                            return string.Format("PowerSelection.Bodies.WithMeshControl({0}, \n\t{1})",
                                                 initializer.SeedItems.GenerateSelection(), searchOptionInfo);
                        }
                        return string.Format("PowerSelection.Bodies.WithMeshControl({0})",
                                             searchOptionInfo);
                    }
                case BodyInferredRelation.RelationType.None:
                case BodyInferredRelation.RelationType.ByModel:
                case BodyInferredRelation.RelationType.ConnectedTopologically:
                case BodyInferredRelation.RelationType.ConnectedGeometrically:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    public class PowerSelectionEdgeMeshSizeControlScriptGenerator : ScriptGenerator<MeshEdgeControlElementSizeScripter>
    {
        public override string GenerateScript(MeshEdgeControlElementSizeScripter initializer)
        {
            // The only generator here that consults SearchInfo; FromSeed doubles as bySeed, so a
            // seed search filters by OtherBodiesScripting alone while a value search also derives
            // bodies from the seed items.
            string searchOptionInfo = PowerSelectionScriptGeneratorHelper.GenerateSearchInfoScript(initializer.SearchInfo, initializer.SeedItems, initializer.FromSeed);
            if (initializer.FromSeed)
                return string.Format("PowerSelection.Edges.WithMeshControlSize({0}, \n\t{1}, \n\tSearchCriteria.SizeComparison.{2})",
                    initializer.SeedItems.GenerateSelection(), searchOptionInfo, initializer.Comparison.GetExternal());
            // A value search writes Radius through the length formatter.
            return string.Format("PowerSelection.Edges.WithMeshControlSize({0}, \n\t{1}, \n\tSearchCriteria.SizeComparison.{2})",
                initializer.Radius.GenerateCodeForLength(), searchOptionInfo, initializer.Comparison.GetExternal());
        }
    }
}
