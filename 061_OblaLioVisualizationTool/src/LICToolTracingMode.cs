namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Controlling the vector field tracing method.
    /// </summary>
    public enum LICToolTracingMode {
        /// <summary>
        /// Straight flow through the vector field.
        /// </summary>
        Straight = 0,

        /// <summary>
        /// at every step, rotate the traveling direction an angle, 
        /// so that the traces look like a tornado (straight then rotated then ...)
        /// </summary>
        Perpendicular = 1,

        /// <summary>
        /// A third tracing mode beside Straight and Perpendicular; the fixed values should be kept
        /// if stored.
        /// </summary>
        CrossField = 2,
    }
}
