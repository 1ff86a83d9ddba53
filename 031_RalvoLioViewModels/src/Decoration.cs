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
        /// <summary>
        /// A command shown with an arrow pointing up and right at 45 degrees (the pull tool's
        /// up-to and pull-direction options)
        /// </summary>
        RightArrowFortyFive = 1,
    }
}
