using RalvoLio.ViewModels.Options;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Defines methods for the viewmodel for a single tab in a <see cref="IRibbonViewModel" />
    /// </summary>
    public interface IRibbonTabViewModel : IToolOptionsViewModel
    {
        /// <summary>
        /// Gets or sets the text for this tab
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Gets the group this tab belongs to.
        /// </summary>
        /// <remarks>If not in any group, this is null</remarks>
        string TabGroupName { get; }

        /// <summary>
        /// Gets the the order in which this tab should appear
        /// </summary>
        int OrderIndex { get; }

        /// <summary>
        /// Gets or sets a value indicating whether this tab should be visually selected
        /// </summary>
        bool Selected { get; set; }
    }
}
