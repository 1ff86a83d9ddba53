namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares eight copy keys, numbered implicitly from 0 (kCopySourceScoping) to 7
/// (kCopyTargetBodies).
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
