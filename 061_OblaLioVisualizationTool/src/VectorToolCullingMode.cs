namespace OblaLio.VisualizationTool {
    public enum VectorToolCullingMode {
        /// <summary>
        /// Culls by the magnitude of the vector.
        /// </summary>
        Magnitude = 0, // of the vector at particular point                   

        /// <summary>
        /// gradient of magnitude of vector at particular point
        /// </summary>
        Gradient = 1
    }
}
