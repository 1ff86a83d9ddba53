namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options used when calling <see cref="IDesignEdge.FixSplit(FixSplitEdgesOptions)"/>, has not direct commands, do not run <see cref="FixSplitEdgesOptions"/>.
    /// </summary>
    public class FixSplitEdgesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Reflects the minimum angle allowed, this is NOT a command option.
        /// </summary>
        public static readonly double DefaultMinAngle = OblaLio.Commands.FixSplitEdgesCommand.DefaultMinAngle;
        /// <summary>
        /// Reflects the maximum length allowed, this is NOT a command option.
        /// </summary>
        public static readonly double DefaultMaxLength = OblaLio.Commands.FixSplitEdgesCommand.DefaultMaxLength;
        /// <summary>
        /// Gets or sets the maximum edge length, this is NOT a command option.
        /// </summary>
        public double? MaxEdgeLength { get; set; }
        /// <summary>
        /// Gets or sets the  minimum edge angle, this is NOT a command option.
        /// </summary>
        public double? MinEdgeAngle { get; set; }
        /// <summary>
        /// Default constructor for FixSplitEdgesOptions.
        /// </summary>
        public FixSplitEdgesOptions()
        {
            // Null means no value is set; the DefaultMinAngle and DefaultMaxLength statics are not
            // copied in as defaults.
            MaxEdgeLength = null;
            MinEdgeAngle = null;
        }
    }
}
