/*
 * Meshing region settings indexed by position from 0 to 15. The kMeshRegion group covers 0 to 7
 * and the kMeshingRegion group covers 8 to 15, so kMeshRegionBehavior (3) and
 * kMeshingRegionBehavior (9) are different indexes.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMeshingRegion
	{
		kMeshRegionRefId = 0,
		kMeshRegionNameString,
        kMeshRegionPriority,
        kMeshRegionBehavior,
        kMeshRegionUseMaterialPoint,
        kMeshRegionMaterialPointX,
        kMeshRegionMaterialPointY,
        kMeshRegionMaterialPointZ,
        kMeshingRegionIntent,
        kMeshingRegionBehavior,
        kMeshingRegionType,
        kMeshingRegionFeatureResolutionFactor,
        kMeshingRegionWrapMethod,
        kMeshingRegionWrapNumExtraRefineLevel,
        kMeshingRegionWrapNumImprintIterations,
    kMeshingRegionWrapNumAgressiveImprintIterations
	} 
}
