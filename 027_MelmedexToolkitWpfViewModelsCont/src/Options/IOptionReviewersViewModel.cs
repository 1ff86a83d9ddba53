using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System.Collections.ObjectModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionReviewersViewModel class.
    /// Defines a reviewers option with its options to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionReviewersViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseAlignableViewModel, 
                                                 IBaseAlignableContentViewModel, IBaseOrientedViewModel
    {
        /// <summary>
        /// Gets or sets the collection of reviewers.
        /// </summary>
        ObservableCollection<IOptionReviewerViewModel> Reviewers { get; set; }

        /// <summary>
        /// Gets or sets the collection reviewer item separation property.
        /// </summary>
        /// <remarks>
        /// Separation refers to whether visuals (such as color and text
        /// formatting) are applied to the selected reviewer image and
        /// text display. By default, the visuals applied
        /// to the selected image and text display will be
        /// included.
        /// </remarks>
        bool? AddItemSeparation { get; set; }
    }
}
