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
    }
}
