namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Picks the axis used by the per-axis scale and radius methods.
    /// </summary>
    public enum HandleAxis {
        X, Y, Z
    }
}
