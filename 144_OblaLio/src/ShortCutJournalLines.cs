namespace OblaLio
{
    /// <summary>
    /// The journal lines that are no step of their own but set how the replay runs or record when the session
    /// did something: each starts with <see cref="ShortCutPrefix"/>, and most are written as "key=value".
    /// </summary>
    public static class ShortCutJournalLines
    {
        /// <summary>The start of every shortcut line; a step line starts with its step number (S=n) instead.</summary>
        public const string ShortCutPrefix = "#";

        /// <summary>The time the replay ran, written at its end: "InactiveTime=ms,Date=...".</summary>
        public const string InactiveTime = ShortCutPrefix + "InactiveTime";

        /// <summary>The replay's delay between steps: "Delay=ms".</summary>
        public const string Delay = ShortCutPrefix + "Delay";

        /// <summary>A pause of the replay: "Pause=ms".</summary>
        public const string Pause = ShortCutPrefix + "Pause";

        /// <summary>Incubator options the replay sets: "Incubator,name=value,...".</summary>
        public const string Incubator = ShortCutPrefix + "Incubator";

        /// <summary>Import types the replay sets per file type: "Translator,fileType=importType,...".</summary>
        public const string Translator = ShortCutPrefix + "Translator";

        /// <summary>A line of its own marking where a recorded movie starts.</summary>
        public const string StartAVI = ShortCutPrefix + "StartAVI";

        /// <summary>When the session began.</summary>
        public const string BeginTime = ShortCutPrefix + "BeginTime";

        /// <summary>When the session ended.</summary>
        public const string EndTime = ShortCutPrefix + "EndTime";

        /// <summary>When the session met a fault it could not handle.</summary>
        public const string FaultTime = ShortCutPrefix + "FaultTime";

        /// <summary>The start (=1) and end (=0) of work a view posts to run later, which the replay waits for.</summary>
        public const string InvokeDelay = ShortCutPrefix + "InvokeDelay";
    }
}
