namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Some other tools will not be converted till next step of development
    /// (such as exec. streamlines, flow vel vectors, ...)
    /// </summary>
    public enum VisualizationToolType {
        /// <summary>
        /// Unknown is 0, the default for an unset value.
        /// </summary>
        Unknown = 0,
        Result,
        Streamline,
        Particle,
        LIC,
        SurfaceAnimation,
        Vector,
        // The deformed-shape display of the results, shown or hidden with the Apollo display.
        Deformation
    }
}
