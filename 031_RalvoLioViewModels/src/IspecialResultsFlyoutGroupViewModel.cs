using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents a special results flyout group (button + recast)
    /// </summary>
    public interface ISpecialResultsFlyoutGroupViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating whether to show a popup/flyout to the side of this control.
        /// </summary>
        bool ShowDetail { get; set; }

        /// <summary>
        /// Gets or sets the command that represents the big button.
        /// </summary>
        ICommandViewModel Command { get; set; }

        /// <summary>
        /// Gets or sets the command last used within this flyout group.
        /// </summary>
        ICommandViewModel LastUsed { get; set; }

        /// <summary>
        /// Gets or sets the collection of commands to display in the small bars on the bottom of <see cref="ISpecialResultsMainToolBarViewModel"/>
        /// </summary>
        ObservableCollection<ICommandViewModel> Group { get; set; }
    }
}
