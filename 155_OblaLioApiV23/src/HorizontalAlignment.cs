namespace OblaLio.Api.V23
{
    /// <summary>
    /// Horizontal placement of text or blocks.
    /// </summary>
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }
}
