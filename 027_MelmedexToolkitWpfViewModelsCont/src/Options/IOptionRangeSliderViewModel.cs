using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionRangeSliderViewModel class.
    /// Defines a range slider option to be used in Melmedex Electromagnetics products.
    /// </summary>
    /// <remarks>
    /// A range slider corresponds mathematically to a closed interval, i.e. an inequality of the type a &lt;= x &lt;= b.
    /// </remarks>
    public interface IOptionRangeSliderViewModel: IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseNumericRangeViewModel,
                                                  IBaseSliderViewModel, IBaseOrientedViewModel
    {
        /// <summary>
        /// Gets or sets the low value for subrange.
        /// </summary>
        double LowValue { get; set; }

        /// <summary>
        /// Gets or sets the high value for the subrange.
        /// </summary>
        double HighValue { get; set; }
    }
}
