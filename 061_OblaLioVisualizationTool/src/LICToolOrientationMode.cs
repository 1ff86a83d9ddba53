namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Controls LIC (LicTool) display. Pattern of arrows forward or backward on the plane
    /// </summary>
    public enum LICToolOrientationMode {
        /// <summary>
        /// reserved
        /// </summary>
        None,
        /// <summary>
        /// Streaming the vector field from the points backward
        /// The flipped lic image is used to mask the original lic to create a highlight effect
        /// </summary>
        Backward,

        /// <summary>
        /// Streaming the vector field from the points forward. Colored by the magnitude of each plane.
        /// </summary>
        Forward
    }
}
