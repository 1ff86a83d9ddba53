namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares two creator kinds, numbered 0 and 1 in declaration order.
/// </summary>
public enum _eMeshCreator
{
    kTrusted,
    kUntrusted
}
