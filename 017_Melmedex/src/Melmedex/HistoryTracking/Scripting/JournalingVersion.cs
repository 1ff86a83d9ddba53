namespace Melmedex.HistoryTracking.Scripting
{
    /// <summary>
    /// The versions of script journaling that the scripting context records in JournalRecordVersion
    /// (and ScriptVersionAction writes as a number): ids kept identical on replay, then ids and
    /// evaluators kept identical, which a journal that is running needs.
    /// </summary>
    public static class JournalingVersion
    {
        public const int IdenticalIDs = 1;

        public const int IdenticalIDsAndEvaluators = 2;
    }
}
