/*
 * Pairs each property and action of a part transform group with an explicit integer starting at 9.
 * Unlike the other members, RefreshPartTransformGroupChildren places Refresh before the
 * PartTransformGroup part of its name. A search on the DISPID_PartTransformGroup prefix therefore
 * misses value 20.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_PartTransformGroup
    {
        DISPID_PartTransformGroupAddComment = 9,
        DISPID_PartTransformGroupAddPartTransform = 10,
        DISPID_PartTransformGroupAddFigure = 11,
        DISPID_PartTransformGroupFigure = 12,
        DISPID_PartTransformGroupComments = 13,
        DISPID_PartTransformGroupPartTransforms = 14,
        DISPID_PartTransformGroupImages = 15,
        DISPID_PartTransformGroupAddImage = 16,
        DISPID_PartTransformGroupShowAnnotations = 17,
        DISPID_PartTransformGroupPerformAllTransforms = 18,
        DISPID_PartTransformGroupTransformMesh = 19,
        DISPID_RefreshPartTransformGroupChildren = 20,
        /// <summary>
        /// No member takes 21: values jump from 20 to 22, so (kDispId_PartTransformGroup)21 is
        /// legal but has no name.
        /// </summary>
        DISPID_PartTransformGroupPartsToTransform = 22,
        DISPID_PartTransformGroupAddPartTransformFromSm = 23,
        DISPID_PartTransformGroupTransformData = 24,
        DISPID_PartTransformGroupSuppressed = 25,
        DISPID_PartTransformGroupAllTransformData = 26,
        DISPID_PartTransformGroupAddPartTransformFromSelectedTreeItems = 27,
        DISPID_PartTransformGroupRegenerateContacts = 28,
        DISPID_PartTransformGroupOriginalTransformData = 29,
        DISPID_PartTransformGroupShowWarningMessage = 30,
        DISPID_PartTransformGroupRefreshAssemblyUpdate = 31
    }
}
