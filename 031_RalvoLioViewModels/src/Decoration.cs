namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Decoration of a command
    /// </summary>
    public enum Decoration
    {
        /// <summary>
        /// Emphasized command
        /// </summary>
        Emphasis = 0,
    }
}
