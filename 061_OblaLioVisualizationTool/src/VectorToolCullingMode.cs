namespace OblaLio.VisualizationTool {
    public enum VectorToolCullingMode {
        /// <summary>
        /// Culls by the magnitude of the vector.
        /// </summary>
        Magnitude = 0, // of the vector at particular point                   

        /// <summary>
        /// gradient of magnitude of vector at particular point
        /// </summary>
        Gradient = 1,

        /// <summary>
        /// The vector tool's culling choices (its list: from the start, the midpoint or the end, or no culling),
        /// numbered on after the two above.
        /// </summary>
        Start = 2,
        Midpoint = 3,
        End = 4,
        None = 5
    }
}
