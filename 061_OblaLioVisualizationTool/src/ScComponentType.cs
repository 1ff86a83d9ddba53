namespace OblaLio.VisualizationTool {
    /// <summary>
    /// SUM uses the total of all components, while X, Y and Z use a single one.
    /// </summary>
    public enum ScComponentType {
        SUM = 0,
        X,
        Y,
        Z
    }
}
