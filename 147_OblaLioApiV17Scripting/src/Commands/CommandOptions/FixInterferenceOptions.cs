namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Defines options used during FixInterference.
    /// </summary>
    public class FixInterferenceOptions : CommandOptionsBase
    {
        /// <summary>
        /// If true, cut the smaller body.
        /// </summary>
        public bool CutSmallerBody { get; set; }

        /// <summary>
        /// Constructor for FixInterferenceOptions.
        /// </summary>
        public FixInterferenceOptions()
        {
            CutSmallerBody = false ;
        }
    }
}
