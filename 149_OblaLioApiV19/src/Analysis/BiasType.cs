namespace OblaLio.Api.V19.Analysis
{
    /// <summary>
    /// Direction in which mesh density is biased. Edge applies only to edge meshes.
    /// </summary>
    public enum BiasType
    {
        /// <summary>
        /// Bias towards right side.
        /// </summary>
        Right,

        /// <summary>
        /// Bias towards left side.
        /// </summary>
        Left,

        /// <summary>
        /// Bias towards out (surface).
        /// </summary>
        Out,

        /// <summary>
        /// Bias towards in (surface).
        /// </summary>
        In,

        /// <summary>
        /// No Bias
        /// </summary>
        None,

        /// <summary>
        /// Bias towards Edge (Edge mesh only).
        /// </summary>
        Edge
    }
}
