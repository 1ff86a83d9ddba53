namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Sequential layout: a short, an int, then a pointer-sized field.
/// </summary>
public struct ansCSProfileLoop
{
    public short nLoopType;
    public int nNumPts;
    public nint pdPtsArray;
}
