namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares four orphan geometry keys, numbered 0 (kOrphanGeometryId) to 3
/// (kOrphanGeometryEdgesArrayLength).
/// </summary>
public enum _eOrphanGeometryInformation
{
    kOrphanGeometryId,
    kOrphanGeometryPrimitiveRefId,
    kOrphanGeoemtryNumberOfLoops,
    kOrphanGeometryEdgesArrayLength
}
