using OblaLio.Geometry;

namespace OblaLio.VisualizationTool {
    /// <summary>
    /// IVisualization subinterface providing implementation required for particle tool
    /// </summary>
    public interface IParticleTool : IVisualizationTool, System.IDisposable, IVisualizationAnimatable {
        /// <summary>
        /// True if this tool is an emitter
        /// </summary>
        bool IsEmitter { get; set; }

        /// <summary>
        /// Delta T of a particle, which should be non-negative.
        /// The trimmed curve of a particle segment consists of many Hermite curve segments. At the end point of one curve
        /// a Hermite curve segment is added; the end point becomes the start point of the next Hermite curve. The final
        /// trimmed curve looks like a polylines, but it has more points than the polyline. DeltaT is the temporal length
        /// of each curve. The smaller the DeltaT, the more smooth the trimmed curve looks like and, as a result, the longer
        /// it takes for #3 Create Sim 2 to finish
        /// </summary>
        float DeltaT { get; set; }

        /// <summary>
        /// The lower bound of the particle trimmed curve, which should be non-negative.
        /// A trimmed curve is drawn during DeltaT between the lower gate and the higher bound. If the MinGate is greater
        /// than 0, the rendered curve has a hole at its start point
        /// </summary>
        float MinGate { get; set; }

        /// <summary>
        /// The higher bound of the particle trimmed curve, which should be greater than MinGate at present,
        /// The trimmed curve is drawn during DeltaT between the MinGate and the higher bound.
        /// </summary>
        float MaxGate { get; set; }

        /// <summary>
        /// Turns color mapping of the particle curves on or off.
        /// </summary>
        bool ColorOn { get; set; }

        /// <summary>
        /// Thickness of a cutting plane created by Surface method
        /// </summary>
        float PlaneThickeness { get; set; }

        /// <summary>
        /// size of the markers
        /// </summary>
        int Size { get; set; }

        /// <summary>
        /// The transparency of the rendered particle tool. A transparency of 0 means fully visible, a transparency of 
        /// 1 means completely transparent
        /// </summary>
        float Transparency { get; set; }

        /// <summary>
        /// Radius of the particle sphere
        /// </summary>
        float EmitterRadius { get; set; }

        /// <summary>
        /// Rate steams are launched from the particle sphere, which should be a positive number
        /// </summary>
        int EmissionRate { get; set; }

        /// <summary>
        /// Changes the origin position of the tool
        /// </summary>
        /// <param name="frame">where the origin of the tool is relative to</param>
        void SetPosition(IFrame frame);

        /// <summary>
        /// Changes the origin position of the tool
        /// </summary>
        /// <param name="x">this is the x scale of the frame</param>
        /// <param name="y">this is the y scale of the frame</param>
        /// <param name="z">this is the z scale of the frame</param>
        void SetPosition(double x, double y, double z);

        /// <summary>
        /// Forces an emitter tool to clear out all particles then emit new ones from its new position.
        /// Emitters automatically do this when the emission rate is changed so it's only nessecary for
        /// when the particles need to jump from one position to another.
        /// </summary>
        void ResetEmitter();
    }
}
