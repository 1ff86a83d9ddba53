using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System.Drawing;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for an option which will allow a user to collaborate on a given file.
    /// </summary>
    public interface IOptionCollaborationViewModel : IOptionBaseViewModel,
                                                     IBaseAlignableViewModel,
                                                     IBaseAlignableContentViewModel
    {
        /// <summary>
        /// Gets or sets a collection of collaborators.
        /// </summary>
        ObservableCollection<IOptionReviewerViewModel> Collaborators { get; set; }

        /// <summary>
        /// Gets or sets whether a collection of collaborators should be reverse ordered.
        /// </summary>
        bool ReverseCollaborators { get; set; }

        /// <summary>
        /// Gets or sets whether the popup section is enabled.
        /// </summary>
        bool ShowPopup { get; set; }

        /// <summary>
        /// Gets or sets whether the editing section of the popup is enabled.
        /// </summary>
        bool ShowEditingSection { get; set; }

        /// <summary>
        /// Gets or sets whether the reviewing section of the popup is enabled.
        /// </summary>
        bool ShowReviewingSection { get; set; }

        /// <summary>
        /// Gets or sets whether the viewing section of the popup is enabled.
        /// </summary>
        bool ShowViewingSection { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of collaborators to show.
        /// </summary>
        int MaxNumberFlyoutCollaborators { get; set; }

        /// <summary>
        /// Gets or sets the background color of the flyout count initials.
        /// </summary>
        Color NumFlyoutInitialsBackground { get; set; }

        /// <summary>
        /// Gets or sets the foreground color of the flyout count initials.
        /// </summary>
        Color NumFlyoutInitialsForeground { get; set; }
    }
}
