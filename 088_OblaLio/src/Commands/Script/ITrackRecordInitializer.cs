namespace OblaLio.Commands.Script
{
    /// <summary>
    /// A command initializer that is told when the script recorder has written a script for it.
    /// </summary>
    public interface ITrackRecordInitializer
    {
        /// <summary>Set once a non-empty script has been recorded for the initializer.</summary>
        bool HasBeenRecorded { get; set; }
    }
}
