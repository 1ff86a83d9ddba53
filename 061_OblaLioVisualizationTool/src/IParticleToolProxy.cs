using OblaLio.Geometry;

namespace OblaLio.VisualizationTool {
    /// <summary>
    /// The emitter start radius and position are kept so the Reset methods can return to them.
    /// </summary>
    public interface IParticleToolProxy : IVisualizationToolProxy, System.IDisposable {
        bool IsEmitter { get; set; }

        // for emitter
        double EmitterRadius { get; set; }

        int EmissionRate { get; set; }

        double DeltaT { get; set; }

        double MinGate { get; set; }

        double MaxGate { get; set; }

        bool ColorOn { get; set; }

        /// <summary>
        /// Thickness of a cutting plane created by Surface method
        /// </summary>
        double PlaneThickeness { get; set; }

        /// <summary>
        /// size of the markers
        /// </summary>
        int Size { get; set; }

        /// <summary>
        /// transparency of the particle object
        /// </summary>
        double Transparency { get; set; }

        void SetEmitterStartRadius();

        /// <summary>
        /// isAbs chooses an absolute radius over one relative to the start radius; isSlider marks a
        /// change that comes from a slider rather than a handle.
        /// </summary>
        void SetEmitterRadius(double handleAbsRadius, bool isAbs = false, bool isSlider = false);

        void SetEmitterPosition(Point3D origin);

        void ResetToEmitterStartPosition();

        /// <summary>
        /// The flags have the same meaning as in SetEmitterRadius.
        /// </summary>
        void SetEmissionRate(int rate, bool isAbs = false, bool isSlider = false);

        void ResetToEmitterStartRadius();
    }
}
