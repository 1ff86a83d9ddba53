namespace OblaLio.Modeler
{
    /// <summary>
    /// Options for separating a body into manifold pieces.
    /// </summary>
    public class SeparateOptions
    {
        /// <summary>
        /// Which non-manifold topology is unstitched; All by default.
        /// </summary>
        public UnstitchNonManifold UnstitchNonManifold { get; set; }
    }
}
