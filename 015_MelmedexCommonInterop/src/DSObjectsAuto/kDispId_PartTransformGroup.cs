/*
 * Maps part transform group members to int codes 9–32. Value 21 has no name, so casting 21 to this
 * enum yields an unnamed value whose ToString returns "21".
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_PartTransformGroup : int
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
        /// <summary>
        /// This member lacks the PartTransformGroup prefix after DISPID_, unlike the rest, yet it
        /// holds 20 in the same run.
        /// </summary>
        DISPID_RefreshPartTransformGroupChildren = 20,
        DISPID_PartTransformGroupPartsToTransform = 22,
        DISPID_PartTransformGroupAddPartTransformFromSm = 23,
        DISPID_PartTransformGroupTransformData = 24,
        DISPID_PartTransformGroupSuppressed = 25,
        /// <summary>
        /// AllTransformData 26 and OriginalTransformData 29 are distinct from TransformData 24, and
        /// each name keeps its own code.
        /// </summary>
        DISPID_PartTransformGroupAllTransformData = 26,
        DISPID_PartTransformGroupAddPartTransformFromSelectedTreeItems = 27,
        DISPID_PartTransformGroupRegenerateContacts = 28,
        DISPID_PartTransformGroupOriginalTransformData = 29,
        DISPID_PartTransformGroupShowWarningMessage = 30,
        DISPID_PartTransformGroupRefreshAssemblyUpdate = 31,
        DISPID_PartTransformGroupHasMeshReadOnlyScoping = 32,
    }
}
