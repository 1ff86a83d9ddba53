using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System.Linq;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{ 
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionReviewerFlyoutViewModel class.
    /// Defines a reviewer flyout option with its options to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionReviewerFlyoutViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseOrientedViewModel, 
                                                      IBaseAlignableViewModel, IBaseAlignableContentViewModel
    {
        /// <summary>
        /// Gets or sets the reviewer associated with a flyout menu.
        /// </summary>
        IOptionReviewerViewModel Reviewer { get; set; }

        /// <summary>
        /// Gets or sets the collection of flyouts attached to a reviewer.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<IOptionReviewerViewModel> FlyoutReviewers { get; set; }

        /// <summary>
        /// Gets or sets the button image treatment for an item in the reviewer flyout.
        /// </summary>
        OptionButtonTreatment FlyoutButtonTreatment { get; set; }

        /// <summary>
        /// Gets or sets the reviewer flyout layout treatment.
        /// </summary>
        OptionFlyoutTreatment FlyoutLayoutTreatment { get; set; }

        /// <summary>
        /// Gets or sets the flyout placement mode.
        /// </summary>
        OptionPlacementMode FlyoutPlacement { get; set; }

        /// <summary>
        /// Gets or sets the flyout reviewer item separation property.
        /// </summary>
        /// <remarks>
        /// Separation refers to whether visuals (such as color and text
        /// formatting) are applied to the selected reviewer image and
        /// text display in the flyout. By default, the visuals applied
        /// to the selected image and text display will be applied
        /// in the flyout as well.
        /// </remarks>
        bool FlyoutAddItemSeparation { get; set; }

        /// <summary>
        /// Gets or sets the block flyout opening option.
        /// </summary>
        /// <remarks>
        /// Setting BlockFlyoutOpening to "True" removes the button that
        /// indicates an item has a flyout and prevents
        /// the reviewer from triggering the flyout when
        /// clicked.
        /// </remarks>
        bool BlockFlyoutOpening { get; set; }

        /// <summary>
        /// Gets or sets the synchronization behavior.
        /// </summary>
        bool SynchBlockFlyoutOpening { get; set; }
    }
}
