using OblaLio.Inference;

namespace OblaLio.Api.V16.Scripting.PowerSelection
{
    /// <summary>
    /// Maps the inference layer's size comparisons and round filters to the scripting layer's, as
    /// V23's does, with the members the V16 script generators call.
    /// </summary>
    internal static class SearchCriteriaHelper
    {
        /// <summary>
        /// Gets the Scripting version of the midsurface thickness comparison.
        /// </summary>
        public static SearchCriteria.SizeComparison GetExternal(this MidsurfaceBodyThicknessRelation.ThicknessComparison comparison)
        {
            switch (comparison)
            {
                case MidsurfaceBodyThicknessRelation.ThicknessComparison.SmallerOrEqual:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                case MidsurfaceBodyThicknessRelation.ThicknessComparison.Equal:
                    return SearchCriteria.SizeComparison.Equal;
                case MidsurfaceBodyThicknessRelation.ThicknessComparison.LargerOrEqual:
                    return SearchCriteria.SizeComparison.LargerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the edge mesh element size comparison.
        /// </summary>
        public static SearchCriteria.SizeComparison GetExternal(this MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison comparison)
        {
            switch (comparison)
            {
                case MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison.SmallerOrEqual:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                case MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison.Equal:
                    return SearchCriteria.SizeComparison.Equal;
                case MeshEdgeControlElementSizeRelation.MeshEdgeControlElementSizeComparison.LargerOrEqual:
                    return SearchCriteria.SizeComparison.LargerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the body volume comparison.
        /// </summary>
        public static SearchCriteria.SizeComparison GetExternal(this BodyVolumeRelation.VolumeComparison comparison)
        {
            switch (comparison)
            {
                case BodyVolumeRelation.VolumeComparison.SmallerOrEqual:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                case BodyVolumeRelation.VolumeComparison.Equal:
                    return SearchCriteria.SizeComparison.Equal;
                case BodyVolumeRelation.VolumeComparison.LargerOrEqual:
                    return SearchCriteria.SizeComparison.LargerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the body surface area comparison.
        /// </summary>
        public static SearchCriteria.SizeComparison GetExternal(this BodySurfaceAreaRelation.SurfaceAreaComparison comparison)
        {
            switch (comparison)
            {
                case BodySurfaceAreaRelation.SurfaceAreaComparison.SmallerOrEqual:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                case BodySurfaceAreaRelation.SurfaceAreaComparison.Equal:
                    return SearchCriteria.SizeComparison.Equal;
                case BodySurfaceAreaRelation.SurfaceAreaComparison.LargerOrEqual:
                    return SearchCriteria.SizeComparison.LargerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the hole radius comparison.
        /// </summary>
        public static SearchCriteria.SizeComparison GetExternal(this HoleFaceRelation.HoleComparison comparison)
        {
            switch (comparison)
            {
                case HoleFaceRelation.HoleComparison.Equal:
                    return SearchCriteria.SizeComparison.Equal;
                case HoleFaceRelation.HoleComparison.EqualOrSmaller:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the face mesh element size comparison.
        /// </summary>
        public static SearchCriteria.SizeComparison GetExternal(this MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison comparison)
        {
            switch (comparison)
            {
                case MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison.SmallerOrEqual:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                case MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison.Equal:
                    return SearchCriteria.SizeComparison.Equal;
                case MeshFaceControlElementSizeRelation.MeshFaceControlElementSizeComparison.LargerOrEqual:
                    return SearchCriteria.SizeComparison.LargerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the round radius comparison; rounds, like holes, accept
        /// only an equal or a smaller-or-equal radius, any other value throws.
        /// </summary>
        public static SearchCriteria.SizeComparison GetExternal(this FilletFaceRelation.FilletComparison comparison)
        {
            switch (comparison)
            {
                case FilletFaceRelation.FilletComparison.Equal:
                    return SearchCriteria.SizeComparison.Equal;
                case FilletFaceRelation.FilletComparison.EqualOrSmaller:
                    return SearchCriteria.SizeComparison.SmallerOrEqual;
                default:
                    throw new System.ArgumentOutOfRangeException("comparison", comparison, null);
            }
        }

        /// <summary>
        /// Gets the Scripting version of the round convexity filter.
        /// </summary>
        public static SearchCriteria.RoundType GetExternal(this FilletFaceRelation.FilletFilter type)
        {
            switch (type)
            {
                case FilletFaceRelation.FilletFilter.All:
                    return SearchCriteria.RoundType.All;
                case FilletFaceRelation.FilletFilter.Concave:
                    return SearchCriteria.RoundType.Concave;
                case FilletFaceRelation.FilletFilter.Convex:
                    return SearchCriteria.RoundType.Convex;
                default:
                    throw new System.ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
