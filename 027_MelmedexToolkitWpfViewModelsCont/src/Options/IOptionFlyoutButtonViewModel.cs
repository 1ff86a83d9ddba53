using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for a drop down button which will show a flyout (dropdown) containing option controls.
    /// </summary>
    public interface IOptionFlyoutButtonViewModel : IOptionBaseViewModel,
                                                    IBaseDropdownViewModel,
                                                    IBaseOptionListViewModel,
                                                    IBaseFlyoutViewModel,
                                                    IBaseOrientedViewModel,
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
                                                    IBaseCommandViewModel,
                                                    IBaseScrollViewModel
    {
        /// <summary>
        /// Gets or sets whether the flyout should focus on the button that spawned it or the first item available within the flyout.
        /// </summary>
        bool AutoFocus { get; set; }
    }
}
