namespace OblaLio.UserInterface
{
    /// <summary>
    /// How a window draws bolts: as wires, with their minor lines, as solids, or as shaded extrusions.
    /// </summary>
    public enum BoltGraphics
    {
        WireFrame,
        MinorLines,
        Solid,
        BoltExtruded,
    }
}
