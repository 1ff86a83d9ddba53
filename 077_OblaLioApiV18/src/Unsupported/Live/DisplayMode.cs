namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// How results are rendered (as V19's); None is 9, not zero: a zero value means Compare.
    /// </summary>
    public enum DisplayMode
    {
        Compare = 0,
        Composite = 1,
        CompositeSurface = 2,
        InverseSurface = 3,
        IsoSurface = 4,
        IsoSurfaceSurface = 5,
        Minip = 6,
        Mip = 7,
        Morph = 8,
        None = 9,
        PlaneCut = 10,
        PlaneOnly = 11,
        SphereCut = 12,
        Surface = 13
    }
}
