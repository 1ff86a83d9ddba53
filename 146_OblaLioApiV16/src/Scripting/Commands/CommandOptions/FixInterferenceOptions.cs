namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for fixing interference.
    /// </summary>
    public class FixInterferenceOptions : CommandOptionsBase
    {
        /// <summary>
        /// Constructs options for fixing interference object.
        /// </summary>
        public FixInterferenceOptions()
        {
            // By default the smaller body is not cut.
            CutSmallerBody = false;
        }

        /// <summary>
        /// Defines whether smaller body to be cut.
        /// </summary>
        public bool CutSmallerBody { get; set; }
    }
}
