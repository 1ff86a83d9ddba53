using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Extended options used by the <see cref="VolumeExtractCommand"/>. 
    /// </summary>
    public class VolumeExtractOptions
    {
        /// <summary>
        /// Sets a point that determines what flood selected space the command will create a body from.
        /// </summary>
        public SurfaceEvaluation SeedPoint { get; set; }
        
        /// <summary>
        /// Whether the resulting extracted body should be merged into a single body if possible. Defaults to false.
        /// </summary>
        public bool MergeCreatedVolume { get; set; }

        /// <summary>
        /// The value indicating whether Extract should imprint capping edges on the boundary face.
        /// </summary>
        public bool ImprintCappingEdges { get; set; }
    }
}
