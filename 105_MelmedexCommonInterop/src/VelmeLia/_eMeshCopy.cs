namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero in order.
/// </summary>
public enum _eMeshCopy
{
    kCopySourceScoping,
    kCopySourceGeometry,
    kCopySourceNS,
    kCopyTargetScoping,
    kCopyTargetGeometry,
    kCopyTargetNS,
    kCopySourceBody,
    kCopyTargetBodies
}
