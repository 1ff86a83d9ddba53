using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for any option which is to perform as an interactive button.
    /// </summary>
    public interface IOptionButtonViewModel : IOptionBaseViewModel,
                                              IBaseCommandViewModel,
                                              IBaseToggleViewModel,
                                              IBaseCheckableViewModel,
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
                                              IBaseReadOnlyViewModel
    {
        /// <summary>
        /// Gets or sets whether the button responds to a single click or double click.
        /// </summary>
        OptionButtonClickMode ClickMode { get; set; }
    }
}
