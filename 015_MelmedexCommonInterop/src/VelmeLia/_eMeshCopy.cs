/*
 * Keys 0 to 7 for mesh copy data; source keys 0 to 2 mirror target keys 3 to 5.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMeshCopy
    {
        kCopySourceScoping = 0,
        kCopySourceGeometry,
        kCopySourceNS,
        kCopyTargetScoping,
        kCopyTargetGeometry,
        kCopyTargetNS,
        kCopySourceBody,
        kCopyTargetBodies
    }
}
