using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionSplitButtonViewModel class.
    /// Defines a split button option with a flyout list box to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionSplitButtonViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseCommandViewModel,
                                                   IBaseOptionListViewModel,IBaseExpandableViewModel, IBaseCheckableViewModel, IBaseOrientedViewModel, IBaseToggleViewModel,
                                                   IBaseButtonAppearanceViewModel, IBasePositionedImageViewModel, IBaseTextViewModel, IBaseAlignableTextViewModel, IBaseButtonTreatmentViewModel, IBaseButtonTextTypeViewModel,
                                                   IBaseAnimatedViewModel, IBaseReadOnlyViewModel, IBasePinnableViewModel                                     
    {
        /// <summary>
        /// Gets or sets a value indicating where the carat button is located.
        /// </summary>
        OptionLayoutPosition CaratPosition { get; set; }

        /// <summary>
        /// Gets or sets a value indicating where the dropdown button is located.
        /// </summary>
        OptionPlacementMode DropdownPlacement { get; set; }
    }
}
