namespace OblaLio.VisualizationTool {
    /// <summary>
    /// SUM uses the total of all components, while X, Y and Z use a single one.
    /// </summary>
    public enum ScComponentType {
        SUM = 0,
        X,
        Y,
        Z,

        /// <summary>
        /// The result proxy's spellings: the magnitude (the sum, shown with the Sum label) and each
        /// single component.
        /// </summary>
        Magnitude = SUM,
        ScComponentTypeMaximum = SUM,
        ScComponentTypeX = X,
        ScComponentTypeY = Y,
        ScComponentTypeZ = Z
    }
}
