namespace OblaLio.Journal
{
    /// <summary>
    /// The session's journal: one for the program, holding the journal actions that write and replay its lines.
    /// </summary>
    public class JournalManager
    {
        private static readonly JournalManager instance = new JournalManager();

        private readonly JournalActionManager journalActionManager = new JournalActionManager();

        private JournalManager()
        {
        }

        public static JournalManager Instance
        {
            get { return instance; }
        }

        public JournalActionManager JournalActionManager
        {
            get { return journalActionManager; }
        }
    }
}
