namespace OblaLio.Journal
{
    /// <summary>
    /// The names a journal line gives the windows it acts on (WC=...): the main window is named as the journal
    /// runner names it.
    /// </summary>
    public static class JournalScenes
    {
        public const string MainForm = "MainForm";
    }
}
