namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// An attached element together with the index of one of its faces.
/// </summary>
public struct _sAttachedElement
{
    public int iAttachedElement;

    public int iElementFaceIndex;
}
