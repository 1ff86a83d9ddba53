namespace OblaLio.VisualizationTool {
    /// <summary>
    /// culling for StreamlineTool vector field.
    /// </summary>
    public enum StreamlineToolCullingMode {
        /// <summary>
        /// Seed position will be culled when MagXYZ is larger/smaller than the MinCulling/MaxCulling for
        /// the culling.
        /// </summary>
        Magnitude = 0,

        /// <summary>
        /// Seed position will be culled according to the gradient of vector field.
        /// </summary>
        Gradient = 1,
    }
}
