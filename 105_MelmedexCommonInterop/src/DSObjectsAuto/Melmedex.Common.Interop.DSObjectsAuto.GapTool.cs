/*
 * Declares kDispId_GapTool, whose explicit values are not in declaration order and skip 19 through
 * 39. Neither a member's position nor a running count gives its value.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // GapTool enums
    public enum kDispId_GapTool
    {
        DISPID_GapToolSetStateAll = 10,
        DISPID_GapToolInvertStateAll = 11,
        DISPID_GapToolDeleteAll = 12,
        /// <summary>
        /// Suppressed is listed fourth but holds 17, which comes after AddComment's 13 through
        /// Figures' 16.
        /// </summary>
        DISPID_GapToolSuppressed = 17,
        DISPID_GapToolAddComment = 13,
        DISPID_GapToolComment = 14,
        DISPID_GapToolAddFigure = 15,
        DISPID_GapToolFigures = 16,
        DISPID_GapBetween = 18,
        DISPID_GapDefinedBy = 40,
        DISPID_GapDistanceMinParameter = 41,
        DISPID_GapDistanceMaxParameter = 42,
        DISPID_MinimumGap = 43,
        DISPID_MaximumGap = 44,
        DISPID_GapAspectRatio = 45,
        DISPID_GapDensity = 46,
        DISPID_GapRefresh = 47,
        DISPID_GapToolAutoGapSize = 48,
        DISPID_RefreshedGapSizes = 49,
        DISPID_AddGapSize = 50,
        DISPID_ValidParameters = 51,
        DISPID_GapToolImages = 52,
        DISPID_GapToolAddImage = 53,
    }
}
