using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionSpinBoxViewModel class.
    /// Defines a spin box option to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionSpinBoxViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseNumericRangeViewModel, 
                                               IBaseNumericOutOfRangeMessagesViewModel, IBaseNumericValueViewModel, IBaseDisplayValueViewModel, IBaseDisplayFormatViewModel, 
                                               IBaseInputViewModel, IBaseFocusableViewModel, IBaseReadOnlyViewModel, IBaseTextEntryViewModel, IBaseWatermarkVisibilityViewModel, IBaseWatermarkViewModel,
                                               IBaseTextBoxTreatmentViewModel
    {
        /// <summary>
        /// Gets or sets the value for the increment.
        /// </summary>
        double Increment { get; set; }

        /// <summary>
        /// Gets or sets the value for the scrolling increment.
        /// </summary>
        double ScrollIncrement { get; set; }
    }
}
