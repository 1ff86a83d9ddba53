namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Defines options used for FixBeamSplitsOptions
    /// </summary>
    public class FixBeamSplitsOptions : CommandOptionsBase
    {
        /// <summary>
        /// Reflects the IgnoreSimilarPercent property.
        /// </summary>
        public static double DefaultIgnoreSimilarPercent = 0.10;

        /// <summary>
        /// If more than IgnoreSimilarPercent of nearby sweep paths points in the same direction,
        /// then the connection is ignored.
        /// </summary>
        public double IgnoreSimilarPercent { get; set; }
        /// <summary>
        /// If true don't split an end of a beam.
        /// </summary>
        public bool IgnoreEndCases { get; set; }

        /// <summary>
        /// Default Constructor for FixBeamSplitsOptions
        /// </summary>
        public FixBeamSplitsOptions()
        {
            IgnoreSimilarPercent = DefaultIgnoreSimilarPercent;
            // Beam ends are left unsplit by default; IgnoreSimilarPercent starts at 0.10, which is
            // ten percent.
            IgnoreEndCases = true;
        }
    }
}
