/*
 * Keys 0 to 3 for orphan geometry data, ending with the edges array length.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eOrphanGeometryInformation
    {
        kOrphanGeometryId = 0,
        kOrphanGeometryPrimitiveRefId,
        kOrphanGeoemtryNumberOfLoops,
        kOrphanGeometryEdgesArrayLength
    }
}
