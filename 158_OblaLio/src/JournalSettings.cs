namespace OblaLio
{
    /// <summary>The journal options of the user settings.</summary>
    public class JournalSettings : SettingsBase
    {
        /// <summary>Whether the program exits when the journal it replays is done (from the command line; not stored).</summary>
        public static bool JournalExitWhenDone { get; set; }

        private bool writeValidation;
        /// <summary>Whether validation steps are written into recorded journals.</summary>
        public bool WriteValidation { get => writeValidation; set => writeValidation = value; }

        private double meshStatisticsAccuracy;
        /// <summary>The accuracy mesh statistics are compared with when a journal validates them.</summary>
        public double MeshStatisticsAccuracy { get => meshStatisticsAccuracy; set => meshStatisticsAccuracy = value; }
    }
}
