namespace OblaLio.Journal
{
    /// <summary>
    /// Where a journal reader stood when it was taken: the line number and the text read there, so an update made
    /// later (after the line was read on) is still aimed at that line.
    /// </summary>
    public class JournalLineState
    {
        public JournalLineState(long lineNumber, string line)
        {
            LineNumber = lineNumber;
            Line = line;
        }

        public long LineNumber { get; private set; }

        public string Line { get; private set; }
    }
}
