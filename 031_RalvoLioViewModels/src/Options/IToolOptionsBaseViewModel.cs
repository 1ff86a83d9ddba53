namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Shared base for every tool option control. Enabled, Visible and Hint can be set by the view.
    /// Command and OverlayHelpId are read-only, so only the implementation decides them.
    /// </summary>
    public interface IToolOptionsBaseViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether whether this option is enabled
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether whether this option is visible
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the description of this option.
        /// </summary>
        string Hint { get; set; }

        /// <summary>
        /// Gets the command for this option.
        /// </summary>
        ICommandViewModel Command { get; }

        /// <summary>
        /// Gets the help topic Id for this option
        /// </summary>
        string OverlayHelpId { get; }
    }
}
