/*
 * Declares kDispId_GeometryFileContainer, which starts at 12 rather than 10 and skips 19 through
 * 21. Values from 22 to 37 then run without gaps to the end of the enum.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // GeometryFileContainer enums
    public enum kDispId_GeometryFileContainer
    {
        DISPID_StlSuppressed = 12,
        DISPID_StlFileName = 13,
        DISPID_StlShowAlways = 14,
        DISPID_StlLengthUnitSystem = 15,
        DISPID_TranslateX = 16,
        DISPID_TranslateY = 17,
        DISPID_TranslateZ = 18,
        /// <summary>
        /// Images resumes at 22, leaving 19, 20 and 21 unassigned between TranslateZ and this
        /// member.
        /// </summary>
        DISPID_StlImages = 22,
        DISPID_StlFigures = 23,
        DISPID_StlComments = 24,
        DISPID_StlAddComment = 25,
        DISPID_StlAddFigure = 26,
        DISPID_StlAddImage = 27,
        DISPID_StlColor = 28,
        DISPID_StlStatistics = 29,
        DISPID_UpdateStlFile = 30,
        DISPID_GeometryFileData = 31,
        DISPID_StlUpdateStlFileFailed = 32,
        DISPID_SmoothingInput = 33,
        DISPID_GeometryFileContainerObsoleteObject = 34,
        DISPID_SmoothingExportModel = 35,
        DISPID_SmoothingModelExportPath = 36,
        DISPID_GeometryFileContainerGloballyAvailable = 37,
    }
}
