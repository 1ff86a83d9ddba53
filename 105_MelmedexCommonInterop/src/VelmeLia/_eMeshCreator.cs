namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// kTrusted has the value zero, so that is what a default value means.
/// </summary>
public enum _eMeshCreator
{
    kTrusted,
    kUntrusted
}
