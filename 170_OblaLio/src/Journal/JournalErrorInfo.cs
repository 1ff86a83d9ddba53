namespace OblaLio.Journal
{
    /// <summary>
    /// The last error a journal replay reported: its outcome, what went wrong, the step replayed then and the
    /// journal file (what the API's journal results are made from).
    /// </summary>
    public class JournalErrorInfo
    {
        public JournalErrorInfo(ReplayOutcome outcome, string description, long step, string file)
        {
            Outcome = outcome;
            Description = description ?? string.Empty;
            Step = step;
            File = file ?? string.Empty;
        }

        public ReplayOutcome Outcome { get; private set; }

        public string Description { get; private set; }

        public long Step { get; private set; }

        public string File { get; private set; }
    }
}
