namespace OblaLio.VisualizationTool {
    public interface IVectorToolProxy : IVisualizationToolProxy, System.IDisposable {
        /// <summary>
        /// Tool has two ways of defining sizes of the cone arrow symbols:
        /// 1) constant Radius
        /// 2) scaling Radius proportionally to current magnitude of the vector
        /// </summary>
        VectorToolSizingMode SizingMode { get; set; }

        /// <summary>
        /// Initial size of a symbol
        /// </summary>
        double Radius { get; set; }

        // culling
        VectorToolCullingMode CullingMode { get; set; }

        /// <summary>
        /// Magnitude/Gradient upper bound for culling/masking where we don't draw a symbol.
        /// </summary>
        double MaxCulling { get; set; }

        /// <summary>
        /// Magnitude/Gradient lower bound for culling/masking.
        /// </summary>
        double MinCulling { get; set; }

        /// <summary>
        /// Number of arrow symbols to draw.
        /// </summary>
        int SymbolCount { get; set; }

        int MaxSteps { get; set; }
    }
}
