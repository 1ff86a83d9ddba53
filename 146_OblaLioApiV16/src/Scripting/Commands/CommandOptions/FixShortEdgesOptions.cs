namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for fixing short edges.
    /// </summary>
    public class FixShortEdgesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Constructs FixShortEdgesOptions object.
        /// </summary>
        public FixShortEdgesOptions()
        {
            // DefaultMaxEdgeLength is internal, so scripts see only the assigned value and not the
            // constant.
            MaxEdgeLength = DefaultMaxEdgeLength;
        }

        /// <summary>
        /// Default max edge length.
        /// </summary>
        internal static readonly double DefaultMaxEdgeLength = 0.0001;

        /// <summary>
        /// Maximum edge length.
        /// </summary>
        public double MaxEdgeLength { get; set; }
    }
}
