namespace OblaLio.Commands
{
    /// <summary>
    /// How drafted faces meet the neutral plane: not drafted (None); split across it or not
    /// (NoSplit, This, Other, Both: the members the scripting versions map); or the drafting of
    /// edges: embedded in the parting surface, a shadow draft (checked as embedded), leading or
    /// trailing the parting edges, or split at them.
    /// </summary>
    public enum DraftSide
    {
        None,
        NoSplit,
        This,
        Other,
        Both,
        Embedded,
        Shadow,
        Lead,
        Trim,
        Split,
        // The pull tool's spelling of the second side (a both-sides draft drafted on one side): Other.
        Side2 = Other
    }
}
