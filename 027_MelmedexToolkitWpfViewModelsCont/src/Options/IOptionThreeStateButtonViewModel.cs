/*
 * Defines the contract for a button with three check states. It combines the shared command,
 * toggle, three-state checkable, appearance, image, text, treatment, animation and read-only
 * contracts, and adds only members for where and how the third state is shown.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionThreeStateButtonViewModel : IOptionBaseViewModel,
                                                        IBaseAutomatableViewModel,
                                                        IBaseCommandViewModel,
                                                        IBaseToggleViewModel,
                                                        IBaseCheckableThreeStateViewModel,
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
        /// Takes the OptionLayoutPosition values Left, Top, Right and Bottom, where Trailing is an
        /// alias with the same value as Right. When unset it is Left, the member with value 0.
        /// </summary>
        OptionLayoutPosition ThirdStatePosition { get; set; }

        /// <summary>
        /// OptionIndicatorTreatment has two values, Default and Predominant.
        /// </summary>
        OptionIndicatorTreatment IndicatorTreatment { get; set; }

        /// <summary>
        /// A plain flag kept apart from the inherited three-state checkable contract.
        /// </summary>
        bool ToggleThirdState { get; set; }
    }
}
