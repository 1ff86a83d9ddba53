/*
 * Keeps a streamline tool's settings as doubles and ints, including Rx, Ry, arrow settings and a
 * trimmed curve.
 */
using OblaLio.Geometry;

namespace OblaLio.VisualizationTool {
    public interface IStreamlineToolData : IVisualizationToolData {
        double Rx { get; set; }

        double Ry { get; set; }

        double DeltaT { get; set; }

        double Length { get; set; }

        double Width { get; set; }

        double TailLength { get; set; }

        int MaxSteps { get; set; }

        int SeedCount { get; set; }

        double Interval { get; set; }
        double AnimationSpeed { get; set; }

        bool Reverse { get; set; }

        bool DrawArrows { get; set; }

        /// <summary>
        /// ArrowTailLength and ArrowInterval have no counterpart on IStreamlineTool, which offers
        /// only DrawArrows.
        /// </summary>
        double ArrowTailLength { get; set; }

        double ArrowInterval { get; set; }

        /// <summary>
        /// Getter only, so callers can read the curve but not replace it here.
        /// </summary>
        ITrimmedCurve TrimmedCurve { get; }
    }
}
