/*
 * Keys 0 to 3 for the sources of protected edges in face group controls.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eFaceGroupControl
    {
        kProtectedEdgeRefs = 0,
        kProtectedEdgeParts,
        kProtectedEdgeTopos,
        kProtectedEdgeNamedSelection
    }
}
