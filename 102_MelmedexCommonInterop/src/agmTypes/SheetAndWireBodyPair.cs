namespace Melmedex.Common.Interop.agmTypes;
/// <summary>
/// Two uint fields laid out in declared order, wireBody first.
/// </summary>
public struct SheetAndWireBodyPair
{
    public uint wireBody;
    public uint sheetBody;
}
