using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System.Linq;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionReviewerViewModel class.
    /// Defines a Reviewer option with its options to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionReviewerViewModel : IOptionUserViewModel, IBaseOptionListViewModel, 
                                                IBaseAlignableViewModel, IBaseOrientedViewModel
    {
        /// <summary>
        /// Gets or sets the size of the image or initial. This property is applicable when a
        /// reviewer contains its own flyout.
        /// </summary>
        OptionImageSize ImageOrInitialsSize { get; set; }

        /// <summary>
        /// Gets or sets the size of the flyout reviewer image or initials of the selected reviewer
        /// from the flyout.  
        /// </summary>
        OptionImageSize FlyoutImageOrInitialsSize { get; set; }

        /// <summary>
        /// Gets or sets the size of the flyout button reviewer image or initials.
        /// </summary>
        OptionImageSize FlyoutButtonImageOrInitialsSize { get; set; }

        /// <summary>
        ///  Gets or sets the flyout reviewer user treatment property.  
        /// </summary>
        /// <remarks>
        /// User treatment includes a reviewer image, initials, or None.
        /// </remarks>
        OptionUserTreatment FlyoutUserTreatment { get; set; }

        /// <summary>
        ///  Gets or sets the flyout button reviewer user treatment property.  
        /// </summary>
        /// <remarks>
        /// User treatment includes a reviewer image, initials, or None.
        /// </remarks>
        OptionUserTreatment FlyoutButtonUserTreatment { get; set; }

        /// <summary>
        /// Gets or sets the flyout reviewer image margin (separation) property.
        /// </summary>
        OptionUserImageMargin FlyoutUserImageSeparation { get; set; }

        /// <summary>
        /// Gets or sets the flyout button reviewer image margin (separation) property.
        /// </summary>
        OptionUserImageMargin FlyoutButtonUserImageSeparation { get; set; }

        /// <summary>
        /// Gets or sets the flyout reviewer image border treatment property.
        /// </summary>
        OptionUserImageBorder FlyoutUserImageBorder { get; set; }

        /// <summary>
        /// Gets or sets the flyout button reviewer image border treatment property.
        /// </summary>
        OptionUserImageBorder FlyoutButtonUserImageBorder { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the reviewer has a flyout with a reviewer list
        /// persisted across sessions.
        /// </summary>
        OptionReviewingMode ReviewingMode { get; set; }
    }
}
