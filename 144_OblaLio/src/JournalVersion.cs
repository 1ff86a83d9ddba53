namespace OblaLio
{
    /// <summary>
    /// The version of the journal being replayed, as its JournalVersion step gives it (the legacy
    /// behaviour version is kept apart, in <see cref="LegacyBehavior"/>).
    /// </summary>
    public static class JournalVersion
    {
        /// <summary>
        /// The version the replayed journal was written with; 0 until a journal names one.
        /// </summary>
        public static double ActiveVersion { get; private set; }

        public static void SetActiveVersion(double versionNumber)
        {
            ActiveVersion = versionNumber;
        }
    }
}
