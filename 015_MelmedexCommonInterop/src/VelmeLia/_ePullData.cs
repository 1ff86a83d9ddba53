/*
 * Keys 0 to 27 for pull data in declaration order; axis direction, rotation and center each take
 * three consecutive X, Y, Z keys, at 7 to 9, 10 to 12 and 13 to 15.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _ePullData
    {
        kPullScopingMethod,
        kPullComponentSelection,
        kPullMethodType,
        kPullHeight,
        kPullRevolutionAngle,
        kPullNumLayers,
        kPullExtrudeBy,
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
        /// <summary>
        /// Holds slot 20; removing it would shift every later key down by one.
        /// </summary>
        kPullDummyInt,
        kPullFaceElementsOnScoping,
        kPullVolumeElementIdsOnScoping,
        kPullFaceIndicesOnScoping,
        kPullSurfaceElementIdsOnScoping,
        kPullDummyInt2,
        kPullUpToTargetFaceRefIds,
        kPullMergeProfileNodes
    }
}
