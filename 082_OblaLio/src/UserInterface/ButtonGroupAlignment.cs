namespace OblaLio.UserInterface
{
    /// <summary>
    /// describes how to align buttons in a tool tab group
    /// </summary>
    public enum ButtonGroupAlignment
    {
        /// <summary>
        /// No particular alignment is applied.
        /// </summary>
        None,
        Vertical,
        Horizontal,
        Grid,
        // Callers' spelling of a group centred in its tool guide row; takes the next free number (4).
        Center,
        // Callers' spelling of a group set at the right of its tool guide row; the next free number (5).
        Right,
        // Callers' spellings: a free group has no alignment, a stacked group is vertical; a group set at the
        // left of its row, a choice group and a group in the middle left take the next free numbers (6-8).
        Free = None,
        Stacked = Vertical,
        Left = 6,
        Choice = 7,
        MiddleLeft = 8,
        // Callers' spellings: a group in the first direction is a row (horizontal), a middle group the centred
        // one; a group set at the top of its tool guide takes the next free number (9).
        Direction1 = Horizontal,
        Middle = Center,
        Top = 9,
        // The split face tool's spellings: the far side of the row is the right, the near side the left.
        Far = Right,
        Near = Left
    }
}
