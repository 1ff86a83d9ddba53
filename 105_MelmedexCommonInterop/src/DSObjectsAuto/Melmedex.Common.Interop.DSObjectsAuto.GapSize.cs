/*
 * Declares kDispId_GapSize, ten members with explicit values 10 through 19 in declaration order,
 * each value used once.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // GapSize enums
    public enum kDispId_GapSize
    {
        DISPID_GapSizeGeometrySelection = 10,
        DISPID_GapSizeSuppressed = 11,
        DISPID_GapSizeActive = 12,
        DISPID_GapSizeAddComment = 13,
        DISPID_GapSizeComment = 14,
        DISPID_GapSizeAddFigure = 15,
        DISPID_GapSizeFigures = 16,
        DISPID_GapSizeStandardMeshControl = 17,
        DISPID_GapSizeImages = 18,
        DISPID_GapSizeAddImage = 19,
    }
}
