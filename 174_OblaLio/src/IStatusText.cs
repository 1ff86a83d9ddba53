namespace OblaLio
{
    public interface IStatusText
    {
        /// <summary>
        /// Sets the overriden status bar text for the specified number of milliseconds.
        /// The default behavior of the status bar text is restored after the specified delay.
        /// </summary>
        /// <param name="text">The text to show in the status bar.</param>
        /// <param name="delay">Delay in milliseconds.</param>
        /// <param name="showInView">True to show the status override text in the main view, false to only show it in the application status bar.</param>
        void SetOverrideStatusText(string text, int delay, bool showInView = true);
        /// <summary>
        /// Unlike the override, this text stays until it is set again.
        /// </summary>
        void SetStatusText(string text, bool updateActiveView = true);
        /// <summary>
        /// Returns the status text currently shown.
        /// </summary>
        string GetStatusText();
    }
}
