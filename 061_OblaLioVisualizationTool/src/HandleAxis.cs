namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Picks the axis used by the per-axis scale and radius methods.
    /// </summary>
    public enum HandleAxis {
        X, Y, Z,

        /// <summary>
        /// The streamline seeding region's first and second radius (and the LIC tool's first and
        /// second scale), which lie along X and Y.
        /// </summary>
        StartRadius = X,
        EndRadius = Y
    }
}
