/*
 * Stores vector tool settings, with the radius and both culling bounds held as doubles where
 * ISrVectorTool uses floats.
 */
namespace OblaLio.VisualizationTool {
    public interface IVectorToolData : IVisualizationToolData {
        // Vector Arrows
        VectorToolSizingMode SizingMode { get; set; }

        double Radius { get; set; }

        VectorToolCullingMode CullingMode { get; set; }

        double MaxCulling { get; set; }

        double MinCulling { get; set; }

        int SymbolCount { get; set; }
        int MaxSteps { get; set; }
    }
}
