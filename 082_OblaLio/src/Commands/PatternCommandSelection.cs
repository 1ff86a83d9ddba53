namespace OblaLio.Commands
{
    /// <summary>
    /// What a pattern-modifying command selects when it has run: the members that were selected
    /// (SelectSame), nothing (DontSelect), the selected members without moving the seed
    /// (SelectDoNotMove), the window's selection as it stands (FromSelection), or what the
    /// pattern's own information names (PatternInfo).
    /// </summary>
    public enum PatternCommandSelection
    {
        SelectSame = 0,
        DontSelect = 1,
        SelectDoNotMove = 2,
        FromSelection = 3,
        PatternInfo = 4
    }
}
