namespace OblaLio.Commands
{
    /// <summary>
    /// Document-wide settings the API and the commands change.
    /// </summary>
    public static class DocumentHelper
    {
        /// <summary>
        /// Locks or unlocks the document against changes; the change is recorded for undo by the
        /// document.
        /// </summary>
        public static void SetLocked(IDocument doc, bool locked)
        {
            Argument.IsNotNull("doc", doc);
            doc.IsLocked = locked;
        }
    }
}
