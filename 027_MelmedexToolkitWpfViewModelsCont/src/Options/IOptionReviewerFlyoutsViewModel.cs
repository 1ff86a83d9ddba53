using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionReviewerFlyoutsViewModel class.
    /// Defines a reviewer flyouts option with its options to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionReviewerFlyoutsViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseAlignableViewModel, IBaseAlignableContentViewModel, IBaseOrientedViewModel
    {
        /// <summary>
        /// Gets or sets a collection of reviewer flyouts.
        /// </summary>
        ObservableCollection<IOptionReviewerFlyoutViewModel> ReviewerFlyouts { get; set; }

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
        bool? AddItemSeparation { get; set; }

        /// <summary>
        /// Gets or sets the command for the view model.
        /// </summary>
        ICommand FlyoutCommand { get; set; }
    }
}
