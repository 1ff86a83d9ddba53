namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares 29 pull keys, numbered implicitly from 0 (kPullScopingMethod) to 28
/// (kPullFeatureAngle).
/// </summary>
public enum _ePullData
{
    kPullScopingMethod,
    kPullComponentSelection,
    kPullMethodType,
    kPullHeight,
    kPullRevolutionAngle,
    kPullNumLayers,
    kPullExtrudeBy,
    /// <summary>
    /// The axis direction, rotation and center keys each take three consecutive values from X to Z:
    /// 7 to 9, 10 to 12 and 13 to 15.
    /// </summary>
    kPullAxisDirectionX,
    kPullAxisDirectionY,
    kPullAxisDirectionZ,
    kPullAxisRotationX,
    kPullAxisRotationY,
    kPullAxisRotationZ,
    kPullAxisCenterX,
    kPullAxisCenterY,
    kPullAxisCenterZ,
    kPullSuppressed,
    kPullDataRefId,
    kPullExtrudeUpTo,
    kPullCreatedPartId,
    kPullMigrateBoundaryConditions,
    kPullFaceElementsOnScoping,
    kPullVolumeElementIdsOnScoping,
    kPullFaceIndicesOnScoping,
    kPullSurfaceElementIdsOnScoping,
    kPullDummyInt2,
    kPullUpToTargetFaceRefIds,
    kPullMergeProfileNodes,
    kPullFeatureAngle
}
