namespace OblaLio.Journal
{
    /// <summary>
    /// Names of the journal actions, as they stand in a journal line ("UI_CMD_TEXTCHANGED=...").
    /// </summary>
    public static class JournalKeys
    {
        /// <summary>
        /// The text of a UI command changed in its bound control (a text box, combo box or value box).
        /// </summary>
        public const string UI_CMD_TEXTCHANGED = "UI_CMD_TEXTCHANGED";
    }
}
