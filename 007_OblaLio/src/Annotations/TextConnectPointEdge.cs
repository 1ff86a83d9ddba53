namespace OblaLio.Annotations
{
    /// <summary>
    /// Edge of the text box a leader connects to.
    /// </summary>
    public enum TextConnectPointEdge
    {
        Top,
        Bottom,
        Left,
        Right,
        Center
    }
}
