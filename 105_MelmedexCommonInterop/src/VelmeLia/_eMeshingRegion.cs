namespace Melmedex.Common.Interop.VelmeLia;

public enum _eMeshingRegion
{
    kMeshRegionRefId,
    kMeshRegionNameString,
    kMeshRegionPriority,
    kMeshRegionBehavior,
    kMeshRegionUseMaterialPoint,
    /// <summary>
    /// The material point coordinates take 5, 6 and 7 for X, Y and Z.
    /// </summary>
    kMeshRegionMaterialPointX,
    kMeshRegionMaterialPointY,
    kMeshRegionMaterialPointZ,
    /// <summary>
    /// The kMeshingRegion members start at 8 and are entries separate from the kMeshRegion ones
    /// above, such as kMeshRegionBehavior at 3 and kMeshingRegionBehavior at 9.
    /// </summary>
    kMeshingRegionIntent,
    kMeshingRegionBehavior,
    kMeshingRegionType,
    kMeshingRegionFeatureResolutionFactor,
    kMeshingRegionWrapMethod,
    kMeshingRegionWrapNumExtraRefineLevel,
    kMeshingRegionWrapNumImprintIterations,
    kMeshingRegionWrapNumAgressiveImprintIterations
}
