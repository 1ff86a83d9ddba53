/*
 * Defines the contract for a toggle button. It is composed of the same command, toggle, checkable,
 * appearance, image, text, treatment, animation and read-only contracts as the other option
 * buttons, plus a radio-group contract, and adds where and how its indicator is drawn.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Its base list matches the warning button's contract exactly except for
    /// IBaseRadioGroupViewModel at the end.
    /// </summary>
    public interface IOptionToggleButtonViewModel : IOptionBaseViewModel,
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
                                                    IBaseReadOnlyViewModel,
                                                    IBaseRadioGroupViewModel
    {
        /// <summary>
        /// IndicatorPosition is Left, value 0, when unset; Trailing maps to the same value as
        /// Right.
        /// </summary>
        OptionLayoutPosition IndicatorPosition { get; set; }

        OptionIndicatorTreatment IndicatorTreatment { get; set; }
    }
}
