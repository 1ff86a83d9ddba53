using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionNumericComboBoxViewModel class.
    /// Defines a combo box option with numeric values
    /// to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionNumericComboBoxViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseNumericRangeViewModel, IBaseNumericOutOfRangeMessagesViewModel, 
                                                       IBaseNumericValueViewModel, IBaseDisplayValueSelectorViewModel, IBaseDisplayFormatViewModel, 
                                                       IBaseTextEntryViewModel, IBaseEditableViewModel, IBaseStringSuffixSelectionViewModel, IBaseWatermarkVisibilityViewModel, IBaseWatermarkViewModel,
                                                       IBaseTextBoxTreatmentViewModel, IBaseValueEntryViewModel
    {
        /// <summary>
        /// Gets or sets the default suffix index to use when the suffix text box
        /// has lost focus and no change was made.
        /// </summary>
        int? DefaultSuffixIndex { get; set; }

        /// <summary>
        /// Gets or sets the default converter selection method to use when the suffix text box
        /// has lost focus and no change was made.
        /// </summary>
        /// <remarks>
        /// This property can be used when custom conversion is required.
        /// </remarks>
        Func<int, OptionDisplayValueConverter> DefaultValueConverterSelector { get; set; }

        /// <summary>
        /// Gets or sets the default value display format to use when the suffix text box
        /// has lost focus and no change was made.
        /// </summary>
        IFormatProvider DefaultValueFormat { get; set; }
    }
}
