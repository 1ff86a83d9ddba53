namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for fixing duplicate faces.
    /// </summary>
    public class FixDuplicateFacesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Constructs FixDuplicateFacesOptions object.
        /// </summary>
        public FixDuplicateFacesOptions()
        {
            // Each instance takes a copy of DefaultMaxGapDistance, so changing MaxGap on one
            // instance leaves the default untouched.
            MaxGap = DefaultMaxGapDistance;
        }

        /// <summary>
        /// Default max gap distance.
        /// </summary>
        public static readonly double DefaultMaxGapDistance = 0.0001;

        /// <summary>
        /// Less than maximum distance apart.
        /// </summary>
        public double MaxGap { get; set; }
    }
}
