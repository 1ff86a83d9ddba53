namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// The face index is stored as a short.
/// </summary>
public struct _sElementFaceComponent
{
    public int lElemId;

    public short iFaceIdx;
}
