namespace OblaLio
{
    /// <summary>
    /// What a task dialog tells its callback: the notification, and the value that goes with it
    /// (the button, the link, the elapsed time, the check box or expanded state).
    /// </summary>
    public class TaskDialogNotificationArgs
    {
        public TaskDialogNotification Notification { get; internal set; }

        /// <summary>
        /// The button or radio button id, for ButtonClicked and RadioButtonClicked.
        /// </summary>
        public int ButtonId { get; internal set; }

        /// <summary>
        /// The link's href, for HyperlinkClicked.
        /// </summary>
        public string Hyperlink { get; internal set; }

        /// <summary>
        /// Milliseconds since the dialog was created or the timer reset, for Timer.
        /// </summary>
        public uint TimerTickCount { get; internal set; }

        /// <summary>
        /// For VerificationClicked.
        /// </summary>
        public bool VerificationFlagChecked { get; internal set; }

        /// <summary>
        /// For ExpandoButtonClicked.
        /// </summary>
        public bool Expanded { get; internal set; }
    }
}
