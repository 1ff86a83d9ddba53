/*
 * Defines the contract for a title bar split button. It combines command, option-list, expandable,
 * checkable, oriented, toggle, title-bar appearance, image, text, treatment, animation, read-only
 * and pinnable contracts, so one object carries a command, an option list and an expanded state
 * together. On top of these it adds where the caret sits and where the dropdown is placed.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    public interface IOptionTitleBarSplitButtonViewModel : IOptionBaseViewModel,
                                                           IBaseAutomatableViewModel, 
                                                           IBaseCommandViewModel,
                                                           IBaseOptionListViewModel,
                                                           IBaseExpandableViewModel,
                                                           IBaseCheckableViewModel,
                                                           IBaseOrientedViewModel,
                                                           IBaseToggleViewModel,
                                                           IBaseTitleBarButtonAppearanceViewModel,
                                                           IBaseAlignableViewModel,
                                                           IBasePositionedImageViewModel,
                                                           IBaseImageViewModel,
                                                           IBaseTextViewModel,
                                                           IBaseAlignableTextViewModel,
                                                           IBaseButtonTreatmentViewModel,
                                                           IBaseButtonTextTypeViewModel,
                                                           IBaseAnimatedViewModel,
                                                           IBaseReadOnlyViewModel,
                                                           IBasePinnableViewModel
    {
        // CaratPosition uses OptionLayoutPosition, so with no value assigned it is Left, the
        // member equal to 0.
        OptionLayoutPosition CaratPosition { get; set; }

        // OptionPlacementMode has no member with value 0, because its members start at Bottom = 2
        // and run with gaps up to 22. An unassigned field of this type therefore holds 0, which is
        // none of the named placements.
        OptionPlacementMode DropdownPlacement { get; set; }
    }
}
