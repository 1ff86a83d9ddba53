namespace OblaLio
{
    /// <summary>
    /// The line the boundary of a detail view is drawn with.
    /// </summary>
    public enum DetailViewBoundaryRendering
    {
        ContinuousThin,
        PhantomThin,
    }
}
