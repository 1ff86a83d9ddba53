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

        /// <summary>
        /// The special results module's render methods of the voxel results (its result proxy reads
        /// them from here): numbered as the program's own ResultsRenderMethod numbers them, so a
        /// value means the same in both.
        /// </summary>
        DiffMagnitudeColor = 14,
        VoxelIso = 15,
        Vectors = 16,
        Edges = 17,
        Points = 18,
        PointsAndEdges = 19,
        Slice = 20,
        FeatureDetection = 21,
    }
}
