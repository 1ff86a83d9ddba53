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
    }
}
