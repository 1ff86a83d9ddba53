namespace OblaLio.VisualizationTool {
    /// <summary>
    /// controls how you set the streamline starting points.
    /// </summary>
    public enum StreamlineToolSeedingRegionShape {
        /// <summary>
        /// stream line emitter is a rectangle
        /// </summary>
        Rectangle = 0,

        /// <summary>
        /// stream line emitter is of equal scale circle
        /// </summary>
        Disc = 1,

        /// <summary>
        /// stream line emitter is of unequal scale round circle
        /// </summary>
        ScaledDisc = 2,

        /// <summary>
        /// You can specify your custom emitter shape by giving the
        /// SeedCoordinates array and then call SetVectorFieldSeedCustom()
        /// </summary>
        Custom = 3,

        /// <summary>
        /// the equal scale circle (Disc), as the streamline spacing code names it
        /// </summary>
        Circle = Disc,
    }
}
