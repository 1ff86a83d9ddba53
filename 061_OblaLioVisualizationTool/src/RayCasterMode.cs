namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Fixed numeric values; Uniform is 0.
    /// </summary>
    public enum RayCasterMode {
        Uniform = 0,
        UniformFacetedHybrid = 1,
    }
}
