using OblaLio.VisualizationTool;

namespace OblaLio
{
    /// <summary>
    /// Provides the SR-specific options for customizing vector display.
    /// </summary>
    public struct SrVectorToolDataOptions
    {
        /// <summary>
        /// Sizes how the vector symbols are displayed.
        /// </summary>
        /// <remarks>
        /// The default behavior is to make all vectors the same size. Set
        /// <see cref="VectorToolSizingMode"/> to
        /// <see cref="VectorToolSizingMode.Magnitude"/> to
        /// make vectors sized according to magnitude.
        /// </remarks>
        public VectorToolSizingMode SizingMode { get; set; }

        /// <summary>
        /// Adjusts how large the vector symbol is.
        /// </summary>
        /// <remarks>
        /// This is the radius of a sphere around the location
        /// of the vector. Default is <c>0.15</c>.
        /// </remarks>
        public double Radius { get; set; }

        /// <summary>
        /// Configures how to remove smaller vector values.
        /// </summary>
        /// <remarks>
        /// This value turns off vector symbols that are smaller than a
        /// proportion of the total scale. A value of 0.5, for example,
        /// removes all vector symbols that are less than half as long as the
        /// longest vector symbol. Default is <see cref="VectorToolCullingMode.Magnitude"/> over the whole range (0 to 1), which removes none.
        /// </remarks>
        public VectorToolCullingMode CullingMode { get; set; }

        /// <summary>
        /// Maximum value to include in the culling
        /// </summary>
        public double MaxCulling { get; set; }

        /// <summary>
        /// Minimum value to include in the culling
        /// </summary>
        public double MinCulling { get; set; }

        /// <summary>
        /// Number of vector symbols to display.
        /// </summary>
        public int SymbolCount { get; set; }

        /// <summary>
        /// How many steps to step back through Integral curve calculations
        /// </summary>
        public int MaxSteps { get; set; }

        /// <summary>
        /// The default SR vector display options
        /// </summary>
        public static SrVectorToolDataOptions Default = new SrVectorToolDataOptions
        {
            SizingMode = VectorToolSizingMode.Constant,
            Radius = 0.15,
            CullingMode = VectorToolCullingMode.Magnitude,
            MaxCulling = 1.0,
            MinCulling = 0.0,
            SymbolCount = 1600,
            MaxSteps = 15,
        };
    }
}
