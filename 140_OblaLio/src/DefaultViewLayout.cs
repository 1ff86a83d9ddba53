namespace OblaLio
{
    /// <summary>
    /// The views a new drawing sheet gets, and where the first of them stands: one view (with or
    /// without a note), several views with a note, or three views in a square grid with the
    /// front view at the top left or bottom left.
    /// </summary>
    public enum DefaultViewLayout
    {
        SingleView,
        SingleViewAndNote,
        MultipleViewAndNote,
        ThreeViewsInSquareGridWithFrontAtTopLeft,
        ThreeViewsInSquareGridWithWithFrontAtBottomLeft,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        TwoViewBottomLeft,
        FourView,
        ThreeView,
    }
}
