namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Defines options used when calling <see cref="IDesignEdge.FixShortEdges(FixShortEdgesOptions)"/>.
    /// </summary>
    public class FixShortEdgesOptions : CommandOptionsBase
    {
        /// <summary>
        /// This default is internal, so scripts only see the value through MaxEdgeLength on a new
        /// instance.
        /// </summary>
        internal static readonly double DefaultMaxEdgeLength = 1e-4;
        /// <summary>
        /// Gets or sets the maximum edge length.
        /// </summary>
        public double MaxEdgeLength { get; set; }
        /// <summary>
        /// Constructor for FixShortEdgesOptions.
        /// </summary>
        public FixShortEdgesOptions()
        {
            MaxEdgeLength = DefaultMaxEdgeLength;
        }
    }
}
