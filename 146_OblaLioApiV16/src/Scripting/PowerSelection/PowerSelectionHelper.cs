using OblaLio.Inference;

namespace OblaLio.Api.V16.Scripting.PowerSelection
{
    /// <summary>
    /// Maps the inference layer's size comparisons to the scripting layer's, as V23's does, with the
    /// members the V16 script generators call.
    /// </summary>
    internal static class PowerSelectionHelper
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
    }
}
