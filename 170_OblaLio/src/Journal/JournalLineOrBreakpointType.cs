namespace OblaLio.Journal
{
    /// <summary>
    /// What the journal reader gave the replay next: nothing (the journal has ended), a line to replay, or a
    /// breakpoint the program itself asked for.
    /// </summary>
    public enum JournalLineOrBreakpointType
    {
        None,
        JournalLine,
        InternalBreakpoint
    }
}
