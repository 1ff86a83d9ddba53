namespace OblaLio
{
    /// <summary>
    /// Where the descriptions of a car grid axis stand: on no side, on the smaller (negative)
    /// or bigger (positive) outside of the grid, or on both.
    /// </summary>
    public enum CarGridDescriptionSide
    {
        None,
        Smaller,
        NegativeExterior = Smaller,
        Bigger,
        PositiveExterior = Bigger,
        Both,
        BiDirectionnel = Both,
        // The options page's spellings: the bottom and left outside are the smaller (negative) side, the top and right the bigger.
        Top = Bigger,
        Left = Smaller,
        Bottom = Smaller,
        Right = Bigger,
    }
}
