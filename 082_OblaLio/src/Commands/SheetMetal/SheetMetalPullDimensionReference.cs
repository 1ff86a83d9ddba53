namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// What the distance of a sheet metal pull is measured to: chosen by the tool, the inside or
    /// the outside face of the sheet, or its middle.
    /// </summary>
    public enum SheetMetalPullDimensionReference
    {
        Automatic,
        Inside,
        Outside,
        Middle,
    }
}
