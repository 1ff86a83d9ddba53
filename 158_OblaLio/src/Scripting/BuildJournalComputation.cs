namespace OblaLio.Scripting
{
    /// <summary>
    /// Selection counts that a selection validation passes for a parameter whose selection the
    /// journal builds again on replay rather than counts (the split-face targets and cutters).
    /// </summary>
    public static class BuildJournalComputation
    {
        /// <summary>
        /// The selection is always taken as an edit: no number of objects is required (the count
        /// these attributes pass beside ValidationComparer.Continue, which compares no count).
        /// </summary>
        public const int AlwaysEdit = 0;
    }
}
