namespace OblaLio
{
    /// <summary>
    /// Where the note of a detail view stands against the detail boundary.
    /// </summary>
    public enum DetailViewNoteBoundaryPlacement
    {
        Outside,
        OutsideBoundary = Outside,
        OnBoundary,
        CenteredOnBoundary,
        Above,
        Below,

        /// <summary>
        /// Callers handle Inside as OnBoundary: the note keeps only its proportion along the boundary.
        /// </summary>
        Inside = OnBoundary,
        /// <summary>
        /// The note sits inside the detail view: the boundary is drawn whole, with no gap or arrows (the next value).
        /// </summary>
        NotePlacedInDetailView = 5
    }
}
