namespace OblaLio.Api.V19
{
    /// <summary>
    /// Rendering styles for drawing views.
    /// </summary>
    public enum DrawingViewStyle
    {
        Shaded,
        WireFrame,
        HiddenEdgesDashed,
        HiddenEdgesRemoved
    }
}
