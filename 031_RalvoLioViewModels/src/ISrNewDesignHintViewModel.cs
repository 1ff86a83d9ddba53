namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents an overlay used to hint at new functionality available in a design.
    /// </summary>
    public interface ISrNewDesignHintViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets or sets the message to show on the body panel. Useful if flyout needed.
        /// </summary>
        string Hint { get; set; }
    }
}
