#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for FixSplitOptions command
    /// </summary>
    public class FixBeamSplitsOptions : CommandOptionsBase
    {

        /// <summary>
        /// Default value for percentage difference
        /// </summary>
        public static double DefaultIgnoreSimilarPercent = 0.1;

        /// <inheritdoc cref="Document.FixSplitOptions.IgnoreSimilarPercent"/>
        public double IgnoreSimilarPercent { get; set; }

        /// <inheritdoc cref="Document.FixSplitOptions.IgnoreEndCases"/>
        public bool IgnoreEndCases { get; set; }

        /// <summary>
        /// Create an instance of FixSplitOptions
        /// </summary>
        public FixBeamSplitsOptions()
        {
            // The fraction 0.1 is stored as given. The shown code does not convert it to or from a
            // percentage.
            IgnoreSimilarPercent = DefaultIgnoreSimilarPercent;
            IgnoreEndCases = true;
        }
    }
}
