namespace OblaLio.VisualizationTool {
    /// <summary>
    /// vector tool has two sizing modes for the arrow size
    /// 1) constant size arrows, hence they are all the same on the model
    /// 2) magnitude based size arrow, which means the magnitude of the represented vector (MELVINIA_VECTOR_FIELD) (normalized) to compute the radial size of the arrow
    /// </summary>
    public enum VectorToolSizingMode {
        /// <summary>
        /// Constant keeps Radius for every arrow; Magnitude scales Radius by the normalized vector
        /// magnitude.
        /// </summary>
        Constant = 0,
        Magnitude = 1
    }
}
