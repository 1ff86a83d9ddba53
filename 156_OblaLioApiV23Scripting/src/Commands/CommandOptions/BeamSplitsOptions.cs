/*
 * Holds script settings for the beam-split operation: a similarity percentage and a switch for end
 * cases, both set to defaults when an instance is built.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class BeamSplitsOptions : CommandOptionsBase
    {
        /// <summary>
        /// Static and writable, so a change affects only BeamSplitsOptions instances constructed
        /// afterwards; instances already built keep the value they copied.
        /// </summary>
        [ValueParameter("DefaultIgnoreSimilarPercent", ScriptValueType.Scalar, double.MinValue, double.MaxValue, true, "ScriptDefaultIgnoreSimilarPercent")]
        public static double DefaultIgnoreSimilarPercent = 0.1;

        [ValueParameter("IgnoreSimilarPercent", ScriptValueType.Scalar, double.MinValue, double.MaxValue, true, "ScriptIgnoreSimilarPercent")]
        public double IgnoreSimilarPercent { get; set; }

        [LocalizedParameter("IgnoreEndCases", "ScriptIgnoreEndCases")]
        public bool IgnoreEndCases { get; set; }

        public BeamSplitsOptions()
        {
            IgnoreSimilarPercent = DefaultIgnoreSimilarPercent;
            // End cases are ignored unless a script turns this off.
            IgnoreEndCases = true;
        }
    }
}
