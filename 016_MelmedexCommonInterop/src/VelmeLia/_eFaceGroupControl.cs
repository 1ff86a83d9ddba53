/*
 * Declares four protected-edge keys, numbered implicitly from 0 to 3.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eFaceGroupControl
{
    kProtectedEdgeRefs,
    kProtectedEdgeParts,
    kProtectedEdgeTopos,
    kProtectedEdgeNamedSelection
}
