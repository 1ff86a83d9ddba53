namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options used when calling <see cref="IDesignFace.FixDuplicates(FixDuplicateFacesOptions)"/>, has not direct commands, do not run <see cref="FixDuplicateFacesOptions"/>.
    /// </summary>
    public class FixDuplicateFacesOptions: CommandOptionsBase
    {
        /// <summary>
        /// Default maximum gap distance when trying to recompute.
        /// </summary>
        public static readonly double DefaultMaxGapDistance = 1e-4;
        /// <summary>
        /// Specify a larger gap away from the exact distance to support multiple or inaccurate curves.
        /// </summary>
        public double MaxGap { get; set; }
        /// <summary>
        /// Constructor for FixDuplicateFacesOptions.
        /// </summary>
        public FixDuplicateFacesOptions()
        {
            // MaxGap starts at 1e-4, the same distance default used by the other fix options.
            MaxGap = DefaultMaxGapDistance;
        }
    }
}
