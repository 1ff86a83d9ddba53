namespace OblaLio
{
    /// <summary>
    /// The line the cutting line and arrows of a cross section are drawn with.
    /// </summary>
    public enum CrossSectionArrowsRendering
    {
        ContinuousThick,
        PhantomThick,
    }
}
