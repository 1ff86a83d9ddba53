namespace OblaLio.UserInterface
{
    /// <summary>
    /// A tool that gives journal replay the object to validate for a journaled class and method (the
    /// journal runner asks the active tool).
    /// </summary>
    public interface IJournalValidateClassProvider
    {
        bool TryGetJournalValidateClass(string className, string methodName, out object journalValidateClass);
    }
}
