using OblaLio.Geometry;

namespace OblaLio.VisualizationTool {
    /// <summary>
    /// The start values are kept so the scale can be reset after a handle drag.
    /// </summary>
    public interface ILICToolProxy : IVisualizationToolProxy, System.IDisposable {
        // double used because of binding in handles
        double ScaleStart { get; set; }

        // double used because of binding in sliders and doc properties
        double Scale { get; set; }

        double ScaleX { get; set; }

        double ScaleY { get; set; }

        LICToolTracingMode TracingMode { get; set; }

        LICToolOrientationMode OrientationMode { get; set; }

        /// <summary>
        /// Records the current scale on the axis as the start value that ResetScale and relative
        /// SetScale work from.
        /// </summary>
        void SetStartScale(HandleAxis handleAxis);

        /// <summary>
        /// With isAbs false the scale is taken as relative to the start scale, with isAbs true as
        /// the final value.
        /// </summary>
        void SetScale(HandleAxis handleAxis, double scale, bool isAbs = false);

        void UniformScale(double scale);

        void ResetScale(HandleAxis handleAxis);

        void ResetToStartFrame();

        /// <summary>
        /// Callers check this before shrinking further with a handle.
        /// </summary>
        bool IsAtMin();
    }
}
