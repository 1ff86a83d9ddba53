using OblaLio.Commands;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for fixing split edges.
    /// </summary>
    public class FixSplitEdgesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Constructs FixSplitEdgesOption object.
        /// </summary>
        public FixSplitEdgesOptions()
        {
            // Null leaves both limits unset. DefaultMinAngle and DefaultMaxLength expose the
            // command's own defaults without assigning them here.
            MaxEdgeLength = null;
            MinEdgeAngle = null;
        }

        /// <summary>
        /// Minimum angle of tangency.
        /// </summary>
        public static readonly double DefaultMinAngle = FixSplitEdgesCommand.DefaultMinAngle;

        /// <summary>
        /// Maximum length.
        /// </summary>
        public static readonly double DefaultMaxLength = FixSplitEdgesCommand.DefaultMaxLength;

        /// <summary>
        /// Maximum edge length.
        /// </summary>
        public double? MaxEdgeLength { get; set; }

        /// <summary>
        /// Minimum edge angle.
        /// </summary>
        public double? MinEdgeAngle { get; set; }
    }
}
