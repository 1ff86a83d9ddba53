namespace OblaLio.Api.V23
{
    /// <summary>
    /// How <see cref="Unsupported.JournalMethods.RunJournal(string, JournalOptions)"/> runs a journal:
    /// Interactive runs it as the user would, validated, with its errors shown in the user interface.
    /// </summary>
    public enum JournalOptions
    {
        Interactive
    }
}
