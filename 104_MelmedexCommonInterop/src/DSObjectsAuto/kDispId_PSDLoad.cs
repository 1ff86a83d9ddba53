/*
 * Maps each property and action of a PSD load to an explicit integer from 31 to 46, with no gaps
 * or repeats; default(kDispId_PSDLoad) is 0 and names no member.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_PSDLoad
    {
        DISPID_PSDLoadComments = 31,
        DISPID_PSDLoadAddComment = 32,
        DISPID_PSDLoadAddFigure = 33,
        DISPID_PSDLoadFigures = 34,
        DISPID_PSDLoadData = 35,
        DISPID_PSDLoadDirection = 36,
        DISPID_PSDLoadLocation = 37,
        DISPID_PSDLoadSuppressed = 38,
        DISPID_PSDLoadImages = 39,
        DISPID_PSDLoadAddImage = 40,
        DISPID_PSDLoadBoundaryConditionSelection = 41,
        DISPID_PSDLoadAnsBCType = 42,
        DISPID_PSDLoadSpringBC = 43
    }
}
