/*
 * Translates relation categories and size comparisons between the inference engine's enums and the
 * scripting enums, and groups inferred items for lookup. PowerSelectionHelper converts categories
 * in both directions, mapping Fillets and Rounds to each other by hand and passing every other
 * member to ScriptingHelper.ConvertEnum. It also sorts InferredGroupItem collections into
 * multi-value dictionaries keyed by category or by text. SearchCriteriaHelper adds extension
 * methods: each GetExternal maps a relation-specific comparison or fillet filter to its scripting
 * enum, and each GetInternal maps back. Every switch there throws ArgumentOutOfRangeException for
 * a value it has no case for.
 */
using System;
using OblaLio.Api.V23.Scripting;
using OblaLio.Collections;
using OblaLio.Inference;
#pragma warning disable 1591

namespace OblaLio.Api.V23.Scripting.PowerSelection
{
    /// <summary>
    /// Used by the power selection types; the Category property of PowerRelation reads its value
    /// through ConvertToScriptCategory.
    /// </summary>
    internal static class PowerSelectionHelper
    {
        internal static RelationCategory ConvertToScriptCategory(OblaLio.Inference.RelationCategory category)
        {
            switch (category)
            {
                // Fillets is the one category handled by hand, becoming Rounds; every other
                // category is left to ConvertEnum, so a new inference category needs a matching
                // scripting member or a case here.
                case OblaLio.Inference.RelationCategory.Fillets:
                    return RelationCategory.Rounds;
                default:
                    return OblaLio.Api.V23.Scripting.Internal.ScriptingHelper.ConvertEnum<RelationCategory, OblaLio.Inference.RelationCategory>(category);
            }
        }

        internal static OblaLio.Inference.RelationCategory ConvertToApiCategory(RelationCategory category)
        {
            switch (category)
            {
                // Inverse of ConvertToScriptCategory: Rounds goes back to Fillets, so Fillets
                // survives a round trip, out to Rounds and back to Fillets.
                case RelationCategory.Rounds:
                    return OblaLio.Inference.RelationCategory.Fillets;
                default:
                    return Internal.ScriptingHelper.ConvertEnum<OblaLio.Inference.RelationCategory, RelationCategory>(category);
            }
        }
        /// <summary>
        /// Items are keyed by their relation's category, so several items of one category share one
        /// key; an empty input gives an empty dictionary, and a null input throws on the foreach.
        /// </summary>
        internal static IMultiValueDictionary<OblaLio.Inference.RelationCategory, InferredGroupItem> SortIntoCategories(System.Collections.Generic.ICollection<InferredGroupItem> items)
        {
            var result = new MultiValueDictionary<OblaLio.Inference.RelationCategory, InferredGroupItem>();
            foreach (var item in items)
            {
                result.Add(item.InferredRelation.Category, item);
            }
            return result;
        }
        /// <summary>
        /// Keys the items by their ToString text and, in the same pass, files each item's SeedItem
        /// under that same key in seedInfo, so both dictionaries share their keys. seedInfo is
        /// assigned before the loop, so it is set even when items is empty.
        /// </summary>
        internal static IMultiValueDictionary<string, InferredGroupItem> SortIntoBuckets(System.Collections.Generic.ICollection<InferredGroupItem> items, out IMultiValueDictionary<string, IEvaluation> seedInfo)
        {
            var result = new MultiValueDictionary<string, InferredGroupItem>();
            seedInfo = new MultiValueDictionary<string, IEvaluation>();
            foreach (var item in items)
            {
                // ToString is called once for each dictionary; both calls must return the same
                // text, or an item and its seed would land under different keys.
                result.Add(item.ToString(), item);
                seedInfo.Add(item.ToString(), item.SeedItem);
            }
            return result;
        }

        public static OblaLio.Inference.SizeComparison ApiSizeComparison(OblaLio.Inference.SizeComparison comparison)
        {
            switch (comparison)
            {
                // The switch holds only a default case, so every value goes through ConvertEnum
                // with the same enum type as source and target.
                default:
                    return Internal.ScriptingHelper.ConvertEnum<OblaLio.Inference.SizeComparison, OblaLio.Inference.SizeComparison>(comparison);
            }
        }
    }

    /// <summary>
    /// Estensions methods to internal enumerations.
    /// </summary>
    public static class SearchCriteriaHelper
    {
        /// <summary>
        /// Converts a search criteria value to the inference enum of the same member name, as
        /// ScriptingHelper.ConvertEnum does.
        /// </summary>
        public static T1 ConvertEnum<T1, T2>(this T2 from)
            where T1 : struct, IConvertible
            where T2 : struct, IConvertible
        {
            // Lets ConvertEnum be called on the source value itself, for example
            // value.ConvertEnum<Target, Source>(); both type arguments must be value types
            // implementing IConvertible, as the constraints require.
            return Internal.ScriptingHelper.ConvertEnum<T1, T2>(from);
        }

        /// <summary>
        /// Gets the Scripting version of the comparison object.
        /// </summary>
        /// <param name="comparison">The comparison object.</param>
        /// <returns>The script version of the comparison</returns>
        public static SearchCriteria.SizeComparison GetExternal(this OblaLio.Inference.HoleFaceRelation.HoleComparison comparison)
        {
            // Hole comparisons have cases only for Match and Max: Match becomes Equal and Max
            // becomes SmallerOrEqual, so Max reads as an upper bound on the size.
            switch (comparison)
            {
                case OblaLio.Inference.HoleFaceRelation.HoleComparison.Match:
                    return SearchCriteria.SizeComparison.Equal;
                case OblaLio.Inference.HoleFaceRelation.HoleComparison.Max:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                default:
                    // Any other value throws, with the parameter name and the value passed to the
                    // exception.
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the comparison object.
        /// </summary>
        /// <param name="comparison">The comparison object.</param>
        /// <returns>The script version of the comparison</returns>
        public static SearchCriteria.SizeComparison GetExternal(this OblaLio.Inference.MidsurfaceBodyThicknessRelation.ThicknessComparison comparison)
        {
            // Thickness comparisons use the full three-way pattern also used for mesh element
            // sizes, volume and surface area: Match to Equal, Max to SmallerOrEqual, Min to
            // LargerOrEqual.
            switch (comparison)
            {
                case OblaLio.Inference.MidsurfaceBodyThicknessRelation.ThicknessComparison.Match:
                    return SearchCriteria.SizeComparison.Equal;
                case OblaLio.Inference.MidsurfaceBodyThicknessRelation.ThicknessComparison.Max:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                case OblaLio.Inference.MidsurfaceBodyThicknessRelation.ThicknessComparison.Min:
                    // Min reads as a lower bound, so a script sees it as LargerOrEqual.
                    return SearchCriteria.SizeComparison.LargerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the comparison object.
        /// </summary>
        /// <param name="comparison">The comparison object.</param>
        /// <returns>The script version of the comparison</returns>
        public static SearchCriteria.SizeComparison GetExternal(this OblaLio.Inference.MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison comparison)
        {
            // Same three cases as the thickness mapping; values without a case throw
            // ArgumentOutOfRangeException.
            switch (comparison)
            {
                case OblaLio.Inference.MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison.Match:
                    return SearchCriteria.SizeComparison.Equal;
                case OblaLio.Inference.MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison.Max:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                case OblaLio.Inference.MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison.Min:
                    return SearchCriteria.SizeComparison.LargerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the comparison object.
        /// </summary>
        /// <param name="comparison">The comparison object.</param>
        /// <returns>The script version of the comparison</returns>
        public static SearchCriteria.SizeComparison GetExternal(this OblaLio.Inference.MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison comparison)
        {
            // Edge element sizes map just as face element sizes do, so the same script value
            // stands for the same bound on faces and edges.
            switch (comparison)
            {
                case OblaLio.Inference.MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison.Match:
                    return SearchCriteria.SizeComparison.Equal;
                case OblaLio.Inference.MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison.Max:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                case OblaLio.Inference.MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison.Min:
                    return SearchCriteria.SizeComparison.LargerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the comparison object.
        /// </summary>
        /// <param name="comparison">The comparison object.</param>
        /// <returns>The script version of the comparison</returns>
        public static SearchCriteria.SizeComparison GetExternal(this OblaLio.Inference.BodyVolumeRelation.VolumeComparison comparison)
        {
            // Volume comparison follows the three-way pattern; for example Min becomes
            // LargerOrEqual.
            switch (comparison)
            {
                case OblaLio.Inference.BodyVolumeRelation.VolumeComparison.Match:
                    return SearchCriteria.SizeComparison.Equal;
                case OblaLio.Inference.BodyVolumeRelation.VolumeComparison.Max:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                case OblaLio.Inference.BodyVolumeRelation.VolumeComparison.Min:
                    return SearchCriteria.SizeComparison.LargerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the comparison object.
        /// </summary>
        /// <param name="comparison">The comparison object.</param>
        /// <returns>The script version of the comparison</returns>
        public static SearchCriteria.SizeComparison GetExternal(this OblaLio.Inference.BodySurfaceAreaRelation.SurfaceAreaComparison comparison)
        {
            // Surface area comparison follows the same pattern as volume, with Max becoming
            // SmallerOrEqual.
            switch (comparison)
            {
                case OblaLio.Inference.BodySurfaceAreaRelation.SurfaceAreaComparison.Match:
                    return SearchCriteria.SizeComparison.Equal;
                case OblaLio.Inference.BodySurfaceAreaRelation.SurfaceAreaComparison.Max:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                case OblaLio.Inference.BodySurfaceAreaRelation.SurfaceAreaComparison.Min:
                    return SearchCriteria.SizeComparison.LargerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the interal version of the comparison object.
        /// </summary>
        /// <param name="comparison">The comparison object.</param>
        /// <returns>The internal version of the comparison</returns>
        public static OblaLio.Inference.SizeComparison GetInternal(this SearchCriteria.SizeComparison comparison)
        {
            // Maps a scripting comparison to the shared inference SizeComparison: Equal to Match,
            // SmallerOrEqual to Max, LargerOrEqual to Min. Together with a three-way GetExternal
            // this gives a round trip that ends on the same-named member, for example Max to
            // SmallerOrEqual and back to Max.
            switch (comparison)
            {
                case SearchCriteria.SizeComparison.Equal:
                    return OblaLio.Inference.SizeComparison.Match;
                case SearchCriteria.SizeComparison.SmallerOrEqual:
                    return OblaLio.Inference.SizeComparison.Max;
                case SearchCriteria.SizeComparison.LargerOrEqual:
                    return OblaLio.Inference.SizeComparison.Min;
                default:
                    // Any scripting comparison without one of the three cases throws instead of
                    // falling back to a default.
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the comparison object.
        /// </summary>
        /// <param name="comparison">The comparison object.</param>
        /// <returns>The script version of the comparison</returns>
        public static SearchCriteria.SizeComparison GetExternal(this OblaLio.Inference.FilletFaceRelation.FilletComparison comparison)
        {
            // Like hole comparisons, fillet comparisons have cases only for Match and Max; any
            // other value throws.
            switch (comparison)
            {
                case OblaLio.Inference.FilletFaceRelation.FilletComparison.Match:
                    return SearchCriteria.SizeComparison.Equal;
                case OblaLio.Inference.FilletFaceRelation.FilletComparison.Max:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the internal version of the filter object.
        /// </summary>
        /// <param name="type">The script filter object.</param>
        /// <returns>The internal version of the filter</returns>
        public static OblaLio.Inference.FilletFaceRelation.FilletFilter GetInternal(this SearchCriteria.RoundType type)
        {
            // RoundType and FilletFilter pair All, Concave and Convex one to one. This method and
            // the GetExternal below are inverses, so each of the three values survives a round
            // trip.
            switch (type)
            {
                case SearchCriteria.RoundType.All:
                    return OblaLio.Inference.FilletFaceRelation.FilletFilter.All;
                case SearchCriteria.RoundType.Concave:
                    return OblaLio.Inference.FilletFaceRelation.FilletFilter.Concave;
                case SearchCriteria.RoundType.Convex:
                    return OblaLio.Inference.FilletFaceRelation.FilletFilter.Convex;
                default:
                    // Any other value throws, with "type" given as the parameter name.
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the comparison object.
        /// </summary>
        /// <param name="type">The comparison object.</param>
        /// <returns>The script version of the comparison</returns>
        public static SearchCriteria.RoundType GetExternal(this OblaLio.Inference.FilletFaceRelation.FilletFilter type)
        {
            // Maps each of the three fillet filters back to the RoundType member of the same name;
            // any other value throws.
            switch (type)
            {
                case OblaLio.Inference.FilletFaceRelation.FilletFilter.All:
                    return SearchCriteria.RoundType.All;
                case OblaLio.Inference.FilletFaceRelation.FilletFilter.Concave:
                    return SearchCriteria.RoundType.Concave;
                case OblaLio.Inference.FilletFaceRelation.FilletFilter.Convex:
                    return SearchCriteria.RoundType.Convex;
                default:
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
