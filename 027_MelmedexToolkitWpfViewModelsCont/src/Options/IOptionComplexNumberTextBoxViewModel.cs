using System.Numerics;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the contract for any option which responds to the entry of a complex number data type.
    /// </summary>
    public interface IOptionComplexNumberTextBoxViewModel : IOptionBaseViewModel,
                                                            IBaseTextEntryViewModel,
                                                            IBaseWatermarkVisibilityViewModel,
                                                            IBaseWatermarkViewModel,
                                                            IBaseTextBoxTreatmentViewModel,
                                                            IBaseAlignableViewModel,
                                                            IBaseAlignableContentViewModel,
                                                            IBaseDisplayFormatViewModel
    {
        /// <summary>
        /// Gets or sets the value of the complex number type displayed by this option.
        /// </summary>
        Complex Value { get; set; }
    }
}
