/*
 * Declares kDispId_JobConnection, five members valued 10 to 14, whose names carry the kDispId_
 * prefix instead of the DISPID_ prefix used by the other enums.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // JobConnection enums
    public enum kDispId_JobConnection
    {
        kDispId_JobConnectionDescriptor = 10,
        kDispId_JobConnectionServer = 11,
        kDispId_JobConnectionSession = 12,
        kDispId_JobConnectionJob = 13,
        kDispId_JobConnectionAffectedIds = 14,
    }
}
