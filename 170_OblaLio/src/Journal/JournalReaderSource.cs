namespace OblaLio.Journal
{
    /// <summary>
    /// Where the lines a journal replay runs come from: a journal file the program opened itself, or the script
    /// list of the journal run window.
    /// </summary>
    public enum JournalReaderSource
    {
        Application,
        ScriptFile
    }
}
