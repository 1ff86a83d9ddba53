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
        FacetRegion2,
        // Callers' spellings, each a method of its own: AllVertexNodes, a polygon pick that takes a mesh
        // facet only with all its vertex nodes inside; VisibleFaceGroupLit, which keeps the visible
        // connected face groups; UnlitVisibleFaces, which keeps the visible faces; Legacy, which keeps
        // every face picked.
        AllVertexNodes,
        VisibleFaceGroupLit,
        UnlitVisibleFaces,
        Legacy,
        // The add-mesh tool's spelling, when a box targets bodies: every face picked is taken whole, as Legacy.
        FullFaces = Legacy,
        // The identify tool's area pick: a face the box crosses is taken, as Crossing.
        Area = Crossing
    }
}
