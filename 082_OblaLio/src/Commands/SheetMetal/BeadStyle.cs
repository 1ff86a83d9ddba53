namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// The cross-section a bead command is asked for: round (the bend-up tool's beads) or a
    /// trapezoidal lace (the bead tool's).
    /// </summary>
    public enum BeadStyle
    {
        Round,
        TrapezoidalLace
    }
}
