namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Values are implicit from 0, so inserting one in the middle shifts every later value.
    /// </summary>
    public enum ResultsRenderMethod {
        Surface,
        IsoSurface,
        Composite,
        CompositeSurface,
        IsoSurfSurf,
        MIP,
        SphereCut,
        PlaneCut,
        InverseSurface,
        Compare,
        Morph,
        None,
        PlaneOnly,
        Minip,
    }
}
