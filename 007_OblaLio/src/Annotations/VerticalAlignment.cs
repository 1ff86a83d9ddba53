namespace OblaLio.Annotations
{
    /// <summary>
    /// Vertical text alignment inside its frame.
    /// </summary>
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom,
        // The curve table's spelling of the centred alignment.
        Middle = Center
    }
}
