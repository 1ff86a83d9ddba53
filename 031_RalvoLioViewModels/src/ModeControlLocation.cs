namespace RalvoLio.ViewModels
{
    /// <summary>
    /// The location for the mode control.
    /// </summary>
    public enum ModeControlLocation
    {
        /// <summary>
        /// Top Right
        /// </summary>
        TopRight,
        /// <summary>
        /// Top Left
        /// </summary>
        TopLeft,
    }
}
