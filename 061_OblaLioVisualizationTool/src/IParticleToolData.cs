using OblaLio.Geometry;

namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Holds the particle parameters as double; the tool itself takes them as float.
    /// </summary>
    public interface IParticleToolData : IVisualizationToolData {
        // for emitter
        bool IsEmitter { get; set; }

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

        /// <summary>
        /// Read-only; the curve is produced from the other parameters, not set directly.
        /// </summary>
        ITrimmedCurve TrimmedCurve { get; }
    }
}
