namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares sixteen meshing region keys, numbered implicitly from 0 (kMeshRegionRefId) to 15
/// (kMeshingRegionWrapNumAgressiveImprintIterations).
/// </summary>
public enum _eMeshingRegion
{
    kMeshRegionRefId,
    kMeshRegionNameString,
    kMeshRegionPriority,
    kMeshRegionBehavior,
    kMeshRegionUseMaterialPoint,
    /// <summary>
    /// The material point coordinate keys take the consecutive values 5, 6 and 7, so their order
    /// fixes which value each axis key carries.
    /// </summary>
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
