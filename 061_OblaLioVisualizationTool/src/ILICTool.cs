/*
 * Combines the tool, disposal, animation and frame contracts with LIC settings: the orientation
 * and tracing modes and three float scales.
 */
using OblaLio.Geometry;

namespace OblaLio.VisualizationTool {
    public interface ILICTool : IVisualizationTool, System.IDisposable, IVisualizationAnimatable, IHasVisPlane {
        LICToolOrientationMode OrientationMode { get; set; }

        LICToolTracingMode TracingMode { get; set; }

        float Scale { get; set; }

        float ScaleX { get; set; }

        float ScaleY { get; set; }
    }
}
