namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys that count from zero in order.
/// </summary>
public enum _eFaceGroupControl
{
    kProtectedEdgeRefs,
    kProtectedEdgeParts,
    kProtectedEdgeTopos,
    kProtectedEdgeNamedSelection
}
