namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Default is 0, and the later values count up from 1 in order.
    /// </summary>
    public enum DisplayColorMode {
        Default = 0,
        Results,
        Parts,
        Density,
        Surfaces
    }
}
