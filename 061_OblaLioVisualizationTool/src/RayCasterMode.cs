namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Fixed numeric values; Uniform is 0.
    /// </summary>
    public enum RayCasterMode {
        Uniform = 0,
        UniformFacetedHybrid = 1,

        /// <summary>
        /// The special results module's spellings: the engine's (Apollo's) own uniform ray casting
        /// alone, the same on the CPU, and the hybrid with the faceted geometry.
        /// </summary>
        ApolloOnly = Uniform,
        CPU = Uniform,
        Hybrid = UniformFacetedHybrid,

        /// <summary>
        /// The special results module's isosurface ray casting, in rising quality, alone and with
        /// the composite; new values after the hybrid.
        /// </summary>
        Isosurface = 2,
        IsosurfaceBetter = 3,
        IsosurfaceBest = 4,
        IsosurfaceCompositeBetter = 5,
        IsosurfaceCompositeBest = 6,
    }
}
