using OblaLio.Api.V18.Geometry;

namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Extended options used by the volume extract command. SeedPoint starts null and every flag
    /// starts false.
    /// </summary>
    public class VolumeExtractOptions
    {
        /// <summary>
        /// Sets a point that determines what flood selected space the command will create a body from.
        /// </summary>
        public SurfaceEvaluation SeedPoint { get; set; }

        /// <summary>
        /// Whether the resulting extracted body should be merged into a single body if possible.
        /// </summary>
        public bool MergeCreatedVolume { get; set; }

        /// <summary>
        /// Whether Extract should imprint capping edges on the boundary face.
        /// </summary>
        public bool ImprintCappingEdges { get; set; }

        /// <summary>
        /// Whether the extracted volume shares topology with the bodies around it.
        /// </summary>
        public bool CreateShareTopology { get; set; }
    }
}
