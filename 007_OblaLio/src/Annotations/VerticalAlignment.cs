namespace OblaLio.Annotations
{
    /// <summary>
    /// Vertical text alignment inside its frame.
    /// </summary>
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom
    }
}
