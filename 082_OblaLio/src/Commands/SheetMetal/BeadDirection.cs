namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Which way a bead is pressed out of the sheet along its path: to the side the path runs
    /// (Forward), to both sides, the shorter way, or to the inside or the outside of the sheet.
    /// </summary>
    public enum BeadDirection
    {
        Both,
        Forward,
        Shortest,
        Inward,
        Outward,
    }
}
