namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options used when programmatically invoking the FixCurveGaps.
    /// </summary>
    public class FixCurveGapsOptions : CommandOptionsBase
    {
        /// <summary>
        /// Default distance when underlying option not set.
        /// </summary>
        public static double DefaultDistance = 1.0e-4;
        /// <summary>
        /// Gets or sets the distance tolerance between edges.
        /// </summary>
        public double Distance { get; set; }

        /// <summary>
        /// Produce default options.
        /// </summary>
        public FixCurveGapsOptions()
        {
            // DefaultDistance is a writable public static, so changing it changes the default for
            // later instances.
            Distance = FixCurveGapsOptions.DefaultDistance;
        }
    }
}
