using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for a dropdown combined button-slider for integer values.
    /// </summary>
    public interface IOptionDropdownIntegerSliderViewModel : IOptionBaseViewModel,
                                                             IBaseIntegerRangeViewModel,
                                                             IBaseIntegerValueViewModel,
                                                             IBaseButtonAppearanceViewModel,
                                                             IBaseImageSizeViewModel,
                                                             IBaseImageViewModel,
                                                             IBaseAlignableViewModel,
                                                             IBasePositionedImageViewModel,
                                                             IBaseTextViewModel,
                                                             IBaseAlignableTextViewModel,
                                                             IBaseButtonTreatmentViewModel,
                                                             IBaseButtonTextTypeViewModel,
                                                             IBaseAnimatedViewModel,
                                                             IBaseReadOnlyViewModel,
                                                             IBaseIntegerSliderViewModel,
                                                             IBaseOrientedViewModel,
                                                             IBaseIntegerTickSliderViewModel
    {
        /// <summary>
        /// Gets or sets the function used to modify the value of the slider.
        /// </summary>
        System.Func<int, int> ValueFunction { get; set; }

        /// <summary>
        /// Gets or sets the position of the slider flyout dropdown.
        /// </summary>
        OptionLayoutPosition CaratPosition { get; set; }

        /// <summary>
        /// Gets or sets the dropdown behavior for when property updates should occur.
        /// </summary>
        OptionDropdownSliderUpdateMode UpdateMode { get; set; }
    }
}
