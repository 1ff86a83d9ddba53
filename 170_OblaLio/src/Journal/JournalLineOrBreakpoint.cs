namespace OblaLio.Journal
{
    /// <summary>
    /// The next thing a journal replay does: replay a line of its journal, or stop at an internal breakpoint (a
    /// suspend of the running journal that the program asked for since the last step), or end.
    /// </summary>
    public class JournalLineOrBreakpoint
    {
        private JournalLineOrBreakpoint(JournalLineOrBreakpointType type, string line)
        {
            Type = type;
            Line = line;
        }

        public JournalLineOrBreakpointType Type { get; private set; }

        /// <summary>The line to replay; null for a breakpoint or the end.</summary>
        public string Line { get; private set; }

        /// <summary>
        /// A pending suspend comes first and is taken (so that resuming goes on with the line not yet read);
        /// otherwise the reader's next line; None when there is no reader or no line left.
        /// </summary>
        public static JournalLineOrBreakpoint ReadNextLineOrBreakpoint(JournalManager journalManager, JournalReader reader)
        {
            if (reader == null)
            {
                return new JournalLineOrBreakpoint(JournalLineOrBreakpointType.None, null);
            }
            if (journalManager != null && journalManager.PopSuspendRunningJournal())
            {
                return new JournalLineOrBreakpoint(JournalLineOrBreakpointType.InternalBreakpoint, null);
            }
            string line = reader.ReadNextLine();
            return new JournalLineOrBreakpoint(line == null ? JournalLineOrBreakpointType.None : JournalLineOrBreakpointType.JournalLine, line);
        }
    }
}
