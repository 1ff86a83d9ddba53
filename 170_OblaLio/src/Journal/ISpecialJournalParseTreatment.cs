namespace OblaLio.Journal
{
    /// <summary>
    /// A journal action that splits its own line into parameters, where the default split at every comma would
    /// break a value that holds commas.
    /// </summary>
    public interface ISpecialJournalParseTreatment
    {
        /// <summary>
        /// Splits the line into the action's parameters; false when the line is left to the default split.
        /// </summary>
        bool TryParseLine(string line, out string[] parameters);
    }
}
