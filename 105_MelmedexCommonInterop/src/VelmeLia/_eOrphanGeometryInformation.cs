namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero; the misspelled member name is part of the interface and stays as written.
/// </summary>
public enum _eOrphanGeometryInformation
{
    kOrphanGeometryId,
    kOrphanGeometryPrimitiveRefId,
    kOrphanGeoemtryNumberOfLoops,
    kOrphanGeometryEdgesArrayLength
}
