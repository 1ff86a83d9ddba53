using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionSpecializedTextBoxViewModel class.
    /// Defines a text box option to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionSpecializedTextBoxViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel,
                                                          IBaseTextEntryViewModel, IBaseEditableViewModel, IBaseEditTextViewModel, IBaseWatermarkVisibilityViewModel, IBaseWatermarkViewModel, IBaseTextBoxTreatmentViewModel
    {
        /// <summary>
        /// Gets or sets the object value.
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// Gets or sets the converter type used for the object value.
        /// </summary>
        OptionSpecializedDisplayValueConverter DisplayValueConverter { get; set; }

        /// <summary>
        /// Gets or sets the format used when converting the object value.
        /// </summary>
        IFormatProvider DisplayValueFormat { get; set; }
    }
}
