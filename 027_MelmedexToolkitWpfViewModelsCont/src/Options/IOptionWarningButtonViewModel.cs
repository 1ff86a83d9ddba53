/*
 * Defines the contract for a warning button. It uses the toggle button's command, toggle,
 * checkable, appearance, image, text, treatment, animation and read-only contracts without the
 * radio group, and adds two warning-level flags.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionWarningButtonViewModel : IOptionBaseViewModel,
                                                     IBaseAutomatableViewModel,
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
        /// HighestWarningLevel and MediumWarningLevel are independent bools, so nothing in this
        /// contract keeps both from being true at once. OptionButtonTreatment separately offers
        /// MedLevelWarning and HighLevelWarning values.
        /// </summary>
        bool HighestWarningLevel { get; set; }

        bool MediumWarningLevel { get; set; }
    }
}
