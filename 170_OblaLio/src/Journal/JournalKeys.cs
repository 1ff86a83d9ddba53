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

        public const string CLICK = "CLICK";

        public const string Percentage = "Percentage";

        public const string Pixel = "Pixel";

        public const string STEP = "STEP";

        public const string UI_CMD = "UI_CMD";

        public const string UI_CMD_INITIALIZED = "UI_CMD_INITIALIZED";

        public const string VC = "VC";

        public const string WINDOWSIZE = "WINDOWSIZE";
    }
}
