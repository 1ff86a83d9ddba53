namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Action for preview
    /// </summary>
    public enum PreviewAction
    {
        /// <summary>
        /// Show the preview
        /// </summary>
        Enter,
        /// <summary>
        /// Clear the preview
        /// </summary>
        Exit,
        /// <summary>
        /// The main form's spelling of entering the preview.
        /// </summary>
        Preview = Enter,
        /// <summary>
        /// The option view models' spellings of entering (Start, OnPreviewStart) and clearing
        /// (Stop, OnPreviewEnd) the preview.
        /// </summary>
        Start = Enter,
        OnPreviewStart = Enter,
        Stop = Exit,
        OnPreviewEnd = Exit,
        /// <summary>
        /// The text input's spelling of clearing the preview.
        /// </summary>
        Leave = Exit
    }
}
