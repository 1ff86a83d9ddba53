namespace OblaLio.UserInterface
{
    /// <summary>
    /// After calculating a feature track, the library will call EvaluationComplete(). This return value indicates how the
    /// feature track will continue.
    /// </summary>
    public enum FeatureTrackDebuggerState
    {
        /// <summary>
        /// Continue
        /// </summary>
        Continue,

        /// <summary>
        /// Terminate
        /// </summary>
        Terminating,
        // The run manager's spelling of Continue: no stop requested, the run goes on.
        None = Continue
    }
}
