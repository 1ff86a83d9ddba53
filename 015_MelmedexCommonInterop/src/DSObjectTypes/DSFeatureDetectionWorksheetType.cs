/*
 * Feature detection worksheet: old 0, new 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFeatureDetectionWorksheetType
    {
        kFeatureDetectionOldWorksheet = 0,
        KFeatureDetectionNewWorksheet
    }
}
