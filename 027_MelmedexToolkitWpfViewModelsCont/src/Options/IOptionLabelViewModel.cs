using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for any option which is to behave as a label control, to label a GUI sub-element.
    /// </summary>
    public interface IOptionLabelViewModel : IOptionBaseViewModel,
                                             IBaseAlignableViewModel,
                                             IBaseTextViewModel,
                                             IBaseAlignableTextViewModel,
                                             IBaseLabelTypeViewModel
    {
        /// <summary>
        /// Gets or sets the label treatment apply to the label option.
        /// </summary>
        OptionLabelTreatment LabelTreatment { get; set; }
    }
}
