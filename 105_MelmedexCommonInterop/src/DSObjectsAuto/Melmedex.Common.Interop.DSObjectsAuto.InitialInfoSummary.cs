/*
 * Declares kDispId_InitialInfoSummary with one member explicitly valued 10.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // InitialInfoSummary enums
    public enum kDispId_InitialInfoSummary
    {
        DISPID_InitialInfoSummaryFilename = 10,
    }
}
