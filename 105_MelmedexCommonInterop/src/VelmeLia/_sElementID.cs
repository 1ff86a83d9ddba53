namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// The face id is an unsigned 16-bit value.
/// </summary>
public struct _sElementID
{
    public _eElementType eType;

    public uint ulIndex;

    public ushort usFaceId;
}
