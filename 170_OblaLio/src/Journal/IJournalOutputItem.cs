namespace OblaLio.Journal
{
    /// <summary>
    /// Lines for the journal that can be held back (in <see cref="JournalOutputItemBuffer"/>) and written later.
    /// </summary>
    public interface IJournalOutputItem
    {
        /// <summary>
        /// Writes the item's lines to the journal.
        /// </summary>
        void Write();
    }
}
