namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// nNumLoops is a short count, and pProfileLoopArray is embedded by value, not as a pointer.
/// </summary>
public struct ansCSProfile
{
    public short nNumLoops;
    public ansCSProfileLoop pProfileLoopArray;
}
