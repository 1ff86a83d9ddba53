namespace OblaLio.Journal
{
    /// <summary>
    /// Runs a journal action with the parameters of its journal line.
    /// </summary>
    public delegate void JournalActionEventHandler(object sender, JournalActionEventArgs e);
}
