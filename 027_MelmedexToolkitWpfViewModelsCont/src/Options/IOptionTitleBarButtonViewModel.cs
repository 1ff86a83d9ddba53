/*
 * Defines the contract for a title bar button. It merges the shared command, toggle, checkable,
 * title-bar appearance, image, text, treatment, animation and read-only contracts, and adds only a
 * click mode.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionTitleBarButtonViewModel : IOptionBaseViewModel,
                                                      IBaseAutomatableViewModel,
                                                      IBaseCommandViewModel,
                                                      IBaseToggleViewModel,
                                                      IBaseCheckableViewModel,
                                                      IBaseTitleBarButtonAppearanceViewModel,
                                                      IBaseAlignableViewModel,
                                                      IBasePositionedImageViewModel, IBaseImageViewModel,
                                                      IBaseTextViewModel,
                                                      IBaseAlignableTextViewModel,
                                                      IBaseButtonTreatmentViewModel,
                                                      IBaseButtonTextTypeViewModel,
                                                      IBaseAnimatedViewModel,
                                                      IBaseReadOnlyViewModel
    {
        /// <summary>
        /// OptionButtonClickMode chooses between MouseUp and MouseDown, with Release as an alias of
        /// MouseUp. MouseUp is the first member, with value 0, so it is what an unassigned field of
        /// this enum holds.
        /// </summary>
        OptionButtonClickMode ClickMode { get; set; }
    }
}
