/*
 * Declares kDispId_JobProgressMap with two members valued 10 and 20.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // JobProgressMap enums
    public enum kDispId_JobProgressMap
    {
        DISPID_JobProgressMapJobConnections = 10,
        DISPID_JobProgressMapJobClearAll = 20,
    }
}
