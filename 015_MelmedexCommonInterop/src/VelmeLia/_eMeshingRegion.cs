/*
 * Keys 0 to 15 for meshing region data; the material point X, Y and Z take 5 to 7 after the use
 * flag at 4, and the wrap settings end the list at 12 to 15.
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
