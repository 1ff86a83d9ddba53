/*
 * Log file kinds, implicitly numbered 0 through 4 in declaration order.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    public enum LogFileTypeEnum
    {
        LOG_FILE_UNDEFINED,
        LOG_FILE_DIAGNOSTIC,
        LOG_FILE_FULL_TEXT,
        LOG_FILE_EV_MESH,
        LOG_FILE_SUMMARY
    }
}
