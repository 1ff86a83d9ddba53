namespace OblaLio
{
    /// <summary>
    /// Right is 0; NotShown is last, so appending positions before it renumbers it.
    /// </summary>
    public enum ToolGuidePosition
    {
        Right,
        Left,
        Top,
        Bottom,
        NotShown
    }
}
