namespace OblaLio.UserInterface
{
    /// <summary>
    /// Whether a pick box picks only visible faces, faces behind them, or chooses between these
    /// automatically.
    /// </summary>
    public enum PickboxFaceSelectionMethod
    {
        Automatic,
        Visible,
        Through,
        /// <summary>A box takes every facet it crosses (GraphicsScene mesh paint and box selection).</summary>
        Crossing,
        /// <summary>Facets picked from the rendered facet-region texture (GraphicsScene paint selection).</summary>
        FacetRegion2
    }
}
