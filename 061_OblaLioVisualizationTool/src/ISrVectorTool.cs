/*
 * Joins the tool, disposal and animation contracts with vector-symbol settings as floats and ints,
 * the counterparts of IVectorToolData's doubles.
 */
namespace OblaLio.VisualizationTool {
    /// <summary>
    /// IVisualization subinterface providing implementation required for Vector tool
    /// </summary>
    public interface ISrVectorTool : IVisualizationTool, System.IDisposable, IVisualizationAnimatable {
        VectorToolSizingMode SizingMode { get; set; }

        float Radius { get; set; }

        /// <summary>
        /// CullingMode also offers Start, Midpoint, End and None, numbered 2 to 5 after Magnitude
        /// and Gradient.
        /// </summary>
        VectorToolCullingMode CullingMode { get; set; }

        float MaxCulling { get; set; }

        float MinCulling { get; set; }

        int SymbolCount { get; set; }
        int MaxSteps { get; set; }
        float AnimationSpeed { get; set; }
    }
}
