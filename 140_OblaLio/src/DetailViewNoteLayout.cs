namespace OblaLio
{
    /// <summary>
    /// How the note of a detail view is laid out: hidden, on one line, or on two lines.
    /// </summary>
    public enum DetailViewNoteLayout
    {
        Hidden,
        OneLine,
        SingleLine = OneLine,
        TwoLines,
    }
}
