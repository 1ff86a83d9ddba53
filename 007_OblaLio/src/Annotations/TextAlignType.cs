namespace OblaLio.Annotations
{
    /// <summary>
    /// Horizontal text alignment inside its frame.
    /// </summary>
    public enum TextAlignType
    {
        Left,
        Center,
        Right,
        Justify,
        Distributed,
        Middle = Center,
        End = Right,
        TextAlignLeft = Left,
        TextAlignCenter = Center,
        TextAlignRight = Right,
        CENTER = Center,
        // No alignment set on the paragraph (the note editor tests for it): the next value.
        None = 5
    }
}
