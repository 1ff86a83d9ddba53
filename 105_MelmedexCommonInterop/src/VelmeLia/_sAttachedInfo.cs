namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// The face index is a short here but an int in _sAttachedElement.
/// </summary>
public struct _sAttachedInfo
{
    public int iElementType;

    public int iElementIndex;

    public short iElementFaceIndex;
}
