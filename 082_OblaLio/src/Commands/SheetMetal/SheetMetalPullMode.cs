namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Which side of the sheet a pulled sheet metal edge's new wall goes: none found, inside or
    /// outside.
    /// </summary>
    public enum SheetMetalPullMode
    {
        None = 0,
        Inside = 1,
        Outside = 2
    }
}
