/*
 * Stores LIC settings as tool data: the same two mode enums, with the scales held as doubles
 * rather than floats.
 */
namespace OblaLio.VisualizationTool {
    public interface ILICToolData : IVisualizationToolData {
        // enums
        LICToolOrientationMode OrientationMode { get; set; }

        LICToolTracingMode TracingMode { get; set; }

        double Scale { get; set; }

        double ScaleX { get; set; }

        double ScaleY { get; set; }
    }
}
